namespace Velvidor;

/// <summary>The ids of the platform's roles (the Role table's seed ids).</summary>
public enum Roles
{
    Admin = 1,
    Manager = 2,
    Teacher = 3,
    Student = 4,
    UManager = 5
}
