namespace Velvidor;

/// <summary>The environment the program runs in (Development, Production …), as the modules see it.</summary>
public interface IVelvidorHostEnvironment
{
    string EnvironmentName { get; set; }
}

/// <summary>Registered as an instance by the program's start, so modules can read it while services are added.</summary>
public class VelvidorHostEnvironment : IVelvidorHostEnvironment
{
    public string EnvironmentName { get; set; }
}
