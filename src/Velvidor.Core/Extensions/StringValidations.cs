namespace System;

/// <summary>Null and empty checks on strings, called plainly or as extensions.</summary>
public static class StringValidations
{
    public static bool HasValue(this string value) => !string.IsNullOrEmpty(value);

    public static bool IsNullOrEmpty(string value) => string.IsNullOrEmpty(value);

    public static bool IsNotNullOrEmpty(string value) => !string.IsNullOrEmpty(value);

    public static bool IsNullOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);
}
