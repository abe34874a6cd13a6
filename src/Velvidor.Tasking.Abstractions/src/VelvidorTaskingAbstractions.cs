using Velvidor.Charts;
using Velvidor.UI;

namespace Velvidor;

[DependsOn(typeof(VelvidorCore))]
public class VelvidorTaskingAbstractions : VelvidorModule
{
    public override string Name => "Velvidor.Tasking.Abstractions";

    /// <summary>
    /// Registers nothing; the module only contributes shared types and its VelvidorCore dependency.
    /// </summary>
    public override void Services(ServiceContext context)
    {
        
    }
}
