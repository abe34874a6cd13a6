namespace Velvidor;

/// <summary>Marks a table column of a view model with the entity path it sorts on.</summary>
[AttributeUsage(AttributeTargets.Property)]
public class TColumnAttribute : Attribute
{
    public string SortProperty { get; set; }
}
