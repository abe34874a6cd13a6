/*
 * Declares a template parsing and loading contract, a template kind enum, and an attribute that
 * names a content file and its kind.
 */
using System;
using System.Threading.Tasks;

namespace Velvidor.Extensions.Template
{
    public interface ITemplateService
    {
        Task<string> ParseAsync<T>(string FilePath, T model);
        string Parse<T>(string FilePath, T model);
        Task<bool> LoadAsync<T>(T model);
        bool Load<T>(T model);
    }

    public enum TemplateType
    {
        Razor = 1,
        T4 = 2,
    }
    public class TemplateContent : Attribute
    {
        public string ContentFile { get; set; }
        /// <summary>
        /// Defaults to Razor unless set as a named attribute argument.
        /// </summary>
        public TemplateType Type { get; set; } = TemplateType.Razor;

        public TemplateContent(string contentFile)
        {
            ContentFile = contentFile;
        }
    }

}
