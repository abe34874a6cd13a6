using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.Extensions.Configuration;

namespace Velvidor.Web.TagHelpers;

/// <summary>Adds the analytics snippet of setting "Analytics" (if any) to the end of each page's head.</summary>
public class AnalyticsTagHelperComponent : TagHelperComponent
{
    private readonly IConfiguration Configuration;

    public AnalyticsTagHelperComponent(IConfiguration configuration) => Configuration = configuration;

    public override void Process(TagHelperContext context, TagHelperOutput output)
    {
        var script = Configuration["Analytics"];
        if (string.Equals(context.TagName, "head", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(script))
            output.PostContent.AppendHtml(script);
    }
}
