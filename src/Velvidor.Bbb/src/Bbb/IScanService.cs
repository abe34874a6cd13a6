/*
 * Declares only a parameterless asynchronous start operation that returns a Task without a result.
 */
using System.Threading.Tasks;

using Velvidor.Bbb;

namespace Velvidor.Bbb
{
    public interface IScanService
    {
        Task StartAsync();
    }
}
