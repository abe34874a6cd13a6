namespace Velvidor.Domain;

/// <summary>The domain layer's module; the data modules depend on it.</summary>
public class VelvidorDomain : VelvidorModule
{
    public override string Name => "Velvidor.Domain";
}
