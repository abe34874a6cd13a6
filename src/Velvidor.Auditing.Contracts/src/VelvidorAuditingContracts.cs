/*
 * Module subclass whose only override returns a fixed Name string.
 */
namespace Velvidor
{
    public class VelvidorAuditingContracts:VelvidorModule
    {
        public override string Name { get => "Velvidor.Auditing.Contracts"; }
    }
}
