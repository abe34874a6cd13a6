/*
 * Declares one parameterless asynchronous start returning a plain Task, the same shape as the scan
 * service.
 */
using System.Threading.Tasks;

using Velvidor.Bbb;

namespace Velvidor.Bbb
{
    public interface IStatsService
    {
        Task StartAsync();
    }
}
