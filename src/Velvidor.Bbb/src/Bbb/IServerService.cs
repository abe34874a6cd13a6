/*
 * Declares three asynchronous server queries: info and details return single results, while apps
 * returns a search result.
 */
using System.Threading.Tasks;

using Velvidor.Bbb;

namespace Velvidor.Bbb
{
	public interface IServerService
	{
        Task<DataResult<ServerView>> InfoAsync();

		Task<DataResult<ServerDetails>> DetailsAsync();

        Task<SearchResult<ServerAppView>> AppsAsync();
	}
}
