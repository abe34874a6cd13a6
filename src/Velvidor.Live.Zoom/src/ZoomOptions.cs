/*
 * Supplies tenancy options named "Zoom" that report themselves as not client-based.
 */
using Velvidor;


namespace Velvidor.Live.Zoom
{
    public class ZoomOptions : TenancyOption
    {
        public override string Name => "Zoom";
        public override bool IsClientBase => false;
    }
}
