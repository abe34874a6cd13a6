using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Velvidor.Web.TagHelpers.Bootstrap4
{
    /// <summary>
    /// A link drawn as a Bootstrap 4 button (041's TemplateLite uses it on its content link): the element stays a plain
    /// anchor with its own href and class.
    /// </summary>
    [HtmlTargetElement("a", Attributes = "bs-button")]
    public class ButtonTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.Attributes.RemoveAll("bs-button");
        }
    }
}
