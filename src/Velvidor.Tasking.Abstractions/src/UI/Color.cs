using System.Reflection;

namespace Velvidor.UI;

/// <summary>The badge colors of the pages (theme color names; '_' stands for '-').</summary>
public enum Color
{
    primary,
    success,
    warning,
    danger,
    dark_warning
}

/// <summary>The color an enum value is shown in.</summary>
[AttributeUsage(AttributeTargets.Field)]
public class TColorAttribute(Color color) : Attribute
{
    public Color Color { get; } = color;
}

/// <summary>The CSS classes of a color.</summary>
public class ColorInfo(Color color)
{
    public string Name { get; } = color.ToString().Replace('_', '-');
    public string BorderCssClass => "border-" + Name;
    public string TextCssClass => "text-" + Name;
}

public static class ColorExtensions
{
    /// <summary>The [TColor] of the value, or primary when it has none.</summary>
    public static Color GetColor(this Enum value)
        => value.GetType().GetField(value.ToString())?.GetCustomAttribute<TColorAttribute>()?.Color ?? Color.primary;

    public static ColorInfo GetColorInfo(this Color color) => new(color);
}
