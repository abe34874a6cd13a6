using System.ComponentModel;
using System.Reflection;

namespace Velvidor;

public static class EnumExtensions
{
    /// <summary>The value's [Description] text, or its name when it has none.</summary>
    public static string Description(this Enum value)
        => value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();

    /// <summary>The same as Description (017 calls it so).</summary>
    public static string EnumDescription(this Enum value) => Description(value);
}
