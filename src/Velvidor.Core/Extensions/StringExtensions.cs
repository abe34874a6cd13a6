namespace Velvidor;

/// <summary>Conversions and shortening of text.</summary>
public static class StringExtensions
{
    /// <summary>The text as a whole number, or defaultValue when it is not one.</summary>
    public static int ToInt(this string value, int defaultValue = 0) => int.TryParse(value, out var i) ? i : defaultValue;

    /// <summary>True for "true" in any case and for "1".</summary>
    public static bool ToBoolean(this string value) => bool.TryParse(value, out var b) ? b : value?.Trim() == "1";

    /// <summary>The text as a date, or null when it is not one.</summary>
    public static DateTime? ToDateTime(this string value) => DateTime.TryParse(value, out var d) ? d : null;

    /// <summary>The text cut to length characters with more appended, when it is longer than that.</summary>
    public static string SubstringX(this string value, int length, string more)
        => value.Length > length ? value.Substring(0, length) + more : value;
}
