using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Velvidor.Extensions.Localization.TagHelpers;

namespace Velvidor.Web.TagHelpers.Localization
{
    /// <summary>
    /// localize="key" on any element: the element's text is replaced by the shared resource of that key; the text
    /// written in the view stays where no resource exists (the localizer then records the key).
    /// </summary>
    [HtmlTargetElement(Attributes = "localize")]
    public class LocalizeTagHelper : TagHelper
    {
        private readonly IStringLocalizer localizer;
        private readonly LocalizeTagHelperOptions options;

        public LocalizeTagHelper(IStringLocalizer localizer, IOptions<LocalizeTagHelperOptions> options)
        {
            this.localizer = localizer;
            this.options = options.Value;
        }

        public string Localize { get; set; }

        public override async Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            var text = (await output.GetChildContentAsync()).GetContent();
            if (options.TrimWhitespace) text = text.Trim();
            if (options.NewLineHandling == NewLineHandling.Auto)
                text = string.Join(" ", text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
            var found = string.IsNullOrEmpty(Localize) ? null : localizer[Localize];
            if (found != null && !found.ResourceNotFound) output.Content.SetContent(found.Value);
            else output.Content.SetHtmlContent(text);
        }
    }
}
