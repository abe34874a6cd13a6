/*
 * A chain of generic Razor view bases, each taking its dependencies through the constructor and
 * passing the rest down to its base. TRazorPage<TModel> holds the localizer and the L lookups. The
 * two-argument form adds IOptions<TOptions>, and the three-argument form adds a TService on top of
 * that.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using System.Text;

namespace Velvidor.AspNetCore.Mvc
{
    public abstract class TRazorPage<TModel> : RazorPage<TModel>
    {

        /// <summary>
        /// Unlike TRazorPage, this is set by the constructor, not by Razor property injection.
        /// </summary>
        public IStringLocalizer Localizer { get; set; }
        public string L(string name) => (string)Localizer.GetString(name);

        /// <summary>
        /// dValue fills a placeholder in the localized text.
        /// </summary>
        public string L(string name, string dValue) => Localizer.GetString(name, dValue);
        public TRazorPage(IStringLocalizer localizer) : base()
        {
            Localizer = localizer;
        }
    }


    public abstract class TRazorPage<TModel,TOptions> : TRazorPage<TModel> where TOptions : class
    {
        /// <summary>
        /// The class constraint on TOptions is the one IOptions&lt;T&gt; requires.
        /// </summary>
        public IOptions<TOptions> Options { get; set; }
        public TRazorPage(IStringLocalizer localizer,IOptions<TOptions> options) : base(localizer)
        {
            Options = options;
        }
    }

    public abstract class TRazorPage<TModel,TService,TOptions> : TRazorPage<TModel,TOptions> where TOptions : class
    {
        public TService Service { get; set; }

        public TRazorPage(IStringLocalizer localizer,TService service, IOptions<TOptions> options) : base(localizer, options)
        {
            Service = service;
        }
    }
}
