namespace Velvidor;

/// <summary>The timing module VelvidorAspNetCore depends on; it brings the core with it.</summary>
[DependsOn(typeof(VelvidorCore))]
public class VelvidorTiming : VelvidorModule
{
    public override string Name => "Velvidor.Timing";
}
