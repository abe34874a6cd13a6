using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Velvidor.Web.TagHelpers
{
    /// <summary>no-cdn on a script or link: the file is served by the application itself (its src/href stays as written).</summary>
    [HtmlTargetElement("script", Attributes = "no-cdn")]
    [HtmlTargetElement("link", Attributes = "no-cdn")]
    public class NoCdnTagHelper : TagHelper
    {
        [HtmlAttributeName("no-cdn")] public bool NoCdn { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output) { }
    }
}
