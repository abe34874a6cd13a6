using Microsoft.AspNetCore.Razor.TagHelpers;
using static Velvidor.Web.TagHelpers.PageEnum;

namespace Velvidor.Web.TagHelpers
{
    /// <summary>Shared steps of the plain page tag helpers.</summary>
    internal static class TagOutput
    {
        /// <summary>Renders the element as the given tag with the given classes before its own class attribute.</summary>
        public static void As(this TagHelperOutput output, string tag, string classes)
        {
            output.TagName = tag;
            output.TagMode = TagMode.StartTagAndEndTag;
            var own = output.Attributes.TryGetAttribute("class", out var c) ? c.Value?.ToString() : null;
            output.Attributes.SetAttribute("class", string.IsNullOrEmpty(own) ? classes : classes + " " + own);
        }
    }

    /// <summary>&lt;row&gt;: a Bootstrap grid row.</summary>
    [HtmlTargetElement("row")]
    public class RowTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output) => output.As("div", "row");
    }

    /// <summary>&lt;column&gt;: a grid column, sized per breakpoint (xs-size … lg-size), or an equal share.</summary>
    [HtmlTargetElement("column")]
    public class ColumnTagHelper : TagHelper
    {
        [HtmlAttributeName("xs-size")] public int? XsSize { get; set; }
        [HtmlAttributeName("sm-size")] public int? SmSize { get; set; }
        [HtmlAttributeName("md-size")] public int? MdSize { get; set; }
        [HtmlAttributeName("lg-size")] public int? LgSize { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            var sizes = new[] { ("", XsSize), ("sm-", SmSize), ("md-", MdSize), ("lg-", LgSize) }
                .Where(s => s.Item2.HasValue).Select(s => $"col-{s.Item1}{s.Item2}").ToList();
            output.As("div", sizes.Count == 0 ? "col" : string.Join(" ", sizes));
        }
    }

    /// <summary>&lt;card&gt;: a Bootstrap card.</summary>
    [HtmlTargetElement("card")]
    public class CardTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output) => output.As("div", "card");
    }

    /// <summary>&lt;card-header&gt;: the card's header row with an optional icon and heading before its content.</summary>
    [HtmlTargetElement("card-header")]
    public class CardHeaderTagHelper : TagHelper
    {
        public string Icon { get; set; }
        public string Head { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.As("div", "card-header d-flex align-items-center");
            if (!string.IsNullOrEmpty(Icon)) output.PreContent.AppendHtml($"<i class=\"{System.Net.WebUtility.HtmlEncode(Icon)}\"></i> ");
            if (!string.IsNullOrEmpty(Head)) output.PreContent.AppendHtml("<h5 class=\"m-0\">").Append(Head).AppendHtml("</h5> ");
        }
    }

    /// <summary>&lt;card-body&gt;: the card's body.</summary>
    [HtmlTargetElement("card-body")]
    public class CardBodyTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output) => output.As("div", "card-body");
    }

    /// <summary>&lt;breadcrumb-item href&gt;: one link of the page's breadcrumb.</summary>
    [HtmlTargetElement("breadcrumb-item")]
    public class BreadcrumbItemTagHelper : TagHelper
    {
        public string Href { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.As("li", "breadcrumb-item");
            if (string.IsNullOrEmpty(Href)) return;
            output.PreContent.AppendHtml("<a href=\"").Append(Href).AppendHtml("\">");
            output.PostContent.AppendHtml("</a>");
        }
    }

    /// <summary>&lt;badge color border&gt;: a Bootstrap badge.</summary>
    [HtmlTargetElement("badge")]
    public class BadgeTagHelper : TagHelper
    {
        /// <summary>A PageEnum.Color (an Enum, so that views write it as C#: color="Color.Info").</summary>
        public Enum Color { get; set; }
        public bool Border { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
            => output.As("span", $"badge badge-{Color.Css()}" + (Border ? " border" : ""));
    }

    /// <summary>&lt;fa icon&gt;: a Font Awesome icon by name (without the fa- prefix).</summary>
    [HtmlTargetElement("fa")]
    public class FaTagHelper : TagHelper
    {
        public string Icon { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output) => output.As("i", "fa fa-" + Icon);
    }

    /// <summary>&lt;divider&gt;: a separator line of a dropdown menu.</summary>
    [HtmlTargetElement("divider")]
    public class DividerTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output) => output.As("div", "dropdown-divider");
    }

    /// <summary>&lt;button-dropdown&gt;: a button opening a menu of the links it holds.</summary>
    [HtmlTargetElement("button-dropdown")]
    public class ButtonDropdownTagHelper : TagHelper
    {
        public string Icon { get; set; }
        public string Text { get; set; }
        /// <summary>PageEnum values, typed Enum so that views write them as C# (color="Color.Dark").</summary>
        public Enum Color { get; set; }
        public Enum Variation { get; set; }
        public bool Outline { get; set; }
        public Enum Size { get; set; }

        public override async Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            // Each link of the menu becomes a dropdown item, keeping its own classes.
            var items = System.Text.RegularExpressions.Regex.Replace((await output.GetChildContentAsync()).GetContent(), "<a\\b[^>]*>",
                a => a.Value.Contains("class=\"") ? a.Value.Replace("class=\"", "class=\"dropdown-item ") : a.Value.Insert(2, " class=\"dropdown-item\""));
            var variation = Variation is DropdownButtonPosition v ? v : DropdownButtonPosition.Down;
            var direction = variation switch
            {
                DropdownButtonPosition.Up => " dropup", DropdownButtonPosition.Left => " dropleft", DropdownButtonPosition.Right => " dropright", _ => ""
            };
            output.As("div", "btn-group" + direction);
            var size = Size switch { PageEnum.Size.Small => " btn-sm", PageEnum.Size.Large => " btn-lg", _ => "" };
            var button = $"btn btn-{(Outline ? "outline-" : "")}{Color.Css()}{size} dropdown-toggle";
            var icon = string.IsNullOrEmpty(Icon) ? "" : $"<i class=\"{System.Net.WebUtility.HtmlEncode(Icon)}\"></i>";
            output.Content.SetHtmlContent(
                $"<button type=\"button\" class=\"{button}\" data-toggle=\"dropdown\" aria-haspopup=\"true\" aria-expanded=\"false\">{icon}{System.Net.WebUtility.HtmlEncode(Text)}</button>" +
                $"<div class=\"dropdown-menu{(variation == DropdownButtonPosition.Pull ? " dropdown-menu-right" : "")}\">{items}</div>");
        }
    }
}
