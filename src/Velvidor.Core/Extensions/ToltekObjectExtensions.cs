namespace System;

/// <summary>Conversions of values of any type.</summary>
public static class ToltekObjectExtensions
{
    /// <summary>The value as a whole number (fractions rounded), or null for null and for text that is not a number.</summary>
    public static int? ToInt(this object value)
        => value is null or DBNull ? null : value is string s ? (int.TryParse(s, out var i) ? i : null) : Convert.ToInt32(value);
}
