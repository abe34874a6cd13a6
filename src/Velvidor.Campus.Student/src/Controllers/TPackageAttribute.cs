namespace Velvidor.Campus.Student;

/// <summary>Names the type whose package (assembly) a controller belongs to.</summary>
[AttributeUsage(AttributeTargets.Class)]
public class TPackageAttribute(Type type) : Attribute
{
    public Type Type { get; } = type;
}
