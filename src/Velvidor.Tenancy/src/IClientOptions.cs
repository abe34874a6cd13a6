/*
 * A contract for two settable strings, AppUrl and CdnUrl, that implementers supply.
 */
namespace Velvidor
{
    public interface IClientOptions
    {
        string AppUrl { get; set; }
        string CdnUrl { get; set; }
    }
}
