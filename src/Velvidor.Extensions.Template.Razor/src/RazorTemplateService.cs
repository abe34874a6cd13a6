/*
 * Renders Razor templates through a RazorLight engine that each constructor builds once, from a
 * file-system root or embedded resources, with compiled templates cached in memory. ParseAsync
 * renders a template key against a model. LoadAsync renders into the model's first property whose
 * TemplateContent attribute names a ContentFile. Parse and Load block on the async versions
 * through Result.
 */
using Microsoft.AspNetCore.Hosting;
using RazorLight;
using RazorLight.Caching;
using System;
using System.Reflection;
using System.Threading.Tasks;
namespace Velvidor.Extensions.Template
{
    public class RazorTemplateService : ITemplateService
    {
        /// <summary>
        /// Shared by every call on this instance, so its memory cache keeps compiled templates
        /// between renders.
        /// </summary>
        private RazorLightEngine Engine;

        public RazorTemplateService(IWebHostEnvironment hosting)
        {
            this.Engine = new RazorLightEngineBuilder()
                  .UseFileSystemProject(hosting.ContentRootPath)
                  .UseMemoryCachingProvider()
                  .Build();
        }

        public RazorTemplateService(string path)
        {
            this.Engine = new RazorLightEngineBuilder()
                  .UseFileSystemProject(path)
                  .UseMemoryCachingProvider()
                  .Build();
        }

        /// <summary>
        /// Template keys are resolved as embedded resources relative to type.
        /// </summary>
        public RazorTemplateService(Type type, Assembly assembly)
        {
            this.Engine = new RazorLightEngineBuilder()
                  .UseEmbeddedResourcesProject(type)
                  .SetOperatingAssembly(assembly)
                  .UseMemoryCachingProvider()
                  .Build();
        }

        public async Task<string> ParseAsync<T>(string FilePath, T model)
        {
            return await this.Engine.CompileRenderAsync<T>(FilePath, model);
        }

        public string Parse<T>(string FilePath, T model)
        {
            return ParseAsync<T>(FilePath, model).Result;
        }

        public async Task<bool> LoadAsync<T>(T model)
        {
            bool finded = false;
            var targetType = model.GetType();
            // Attributed properties with an empty ContentFile are skipped.
            foreach (var prop in targetType.GetTypeInfo().GetProperties())
            {
                TemplateContent attr = prop.GetCustomAttribute<TemplateContent>();
                if (attr != null)
                {
                    if (!string.IsNullOrEmpty(attr.ContentFile))
                    {
                        string content = await this.Engine.CompileRenderAsync<T>(attr.ContentFile, model);
                        // The rendered text is stored directly, so the property must accept a
                        // string.
                        prop.SetValue(model, content);
                        return true;
                    }
                }
            }
            // Reached only when no property qualified, so this is always false.
            return finded;
        }

        public bool Load<T>(T model)
        {
            return LoadAsync(model).Result;
        }
    }
}
