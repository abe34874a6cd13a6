using Velvidor.AutoMapper;
using Velvidor.Bbb;
using Velvidor.Data;
namespace Velvidor;

/// <summary>
/// Loads after VelvidorBbb; the profile registered below maps types from that module, so the
/// dependency must stay.
/// </summary>
[DependsOn(typeof(VelvidorBbb))]
public class VelvidorBbbDomain : VelvidorModule
{
    public override string Name => "Velvidor.Bbb.Domain";

    public override void Services(ServiceContext context)
    {
        Configure<VelvidorAutoMapperOptions>(o =>
        {
            // Validation is off because the maps leave members unmatched.
            o.AddProfile<VelvidorBbbDomainProfile>(validate: false);
        });
    }
}
