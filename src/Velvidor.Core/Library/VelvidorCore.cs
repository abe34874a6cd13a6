namespace Velvidor;

/// <summary>The core module: the framework services of Velvidor.Core are registered by convention when it loads.</summary>
public class VelvidorCore : VelvidorModule
{
    public override string Name => "Velvidor.Core";
}

/// <summary>The security module: current user and tenant (registered by convention from Velvidor.Core).</summary>
[DependsOn(typeof(VelvidorCore))]
public class CynoLorecurity : VelvidorModule
{
    public override string Name => "Velvidor.CynoLorecurity";
}
