namespace System;

/// <summary>Null-or-empty checks called as extensions on text and on collections.</summary>
public static class NullOrEmptyExtensions
{
    public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

    public static bool IsNotNullOrEmpty(this string value) => !string.IsNullOrEmpty(value);

    public static bool IsNullOrEmpty<T>(this IEnumerable<T> items) => items == null || !items.Any();
}
