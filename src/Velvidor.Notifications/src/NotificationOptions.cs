/*
 * Per-tenant notification settings registered under the name "Notification"; both on/off switches
 * are stored as strings rather than booleans.
 */
using Velvidor.Extensions.Options.Multitenancy.Option;

namespace Velvidor;

public class NotificationOptions: TenancyOption
{
    public override string Name => "Notification";
    public override bool IsClientBase => true;

    public string Enabled { get; set; }

    public string SignallerEnable { get; set; }
}
