namespace Velvidor;

/// <summary>One option of a drop-down list.</summary>
public class SelectItem
{
    public string value { get; set; }
    public string text { get; set; }
}
