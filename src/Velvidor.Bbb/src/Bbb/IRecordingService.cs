/*
 * Declares one asynchronous start operation whose optional clean flag defaults to false.
 */
using System.Threading.Tasks;

using Velvidor.Bbb;

namespace Velvidor.Bbb
{
	public interface IRecordingService
    {
        Task StartAsync(bool clean = false);
    }
}
