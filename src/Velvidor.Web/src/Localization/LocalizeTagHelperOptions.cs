namespace Velvidor.Extensions.Localization.TagHelpers;

/// <summary>How a localize tag helper treats the text between its tags.</summary>
public class LocalizeTagHelperOptions
{
    public NewLineHandling NewLineHandling { get; set; } = NewLineHandling.Auto;
    public bool TrimWhitespace { get; set; } = true;
}

/// <summary>What happens to new lines in localized text: kept (None), or each line trimmed and joined (Auto).</summary>
public enum NewLineHandling
{
    None,
    Auto
}
