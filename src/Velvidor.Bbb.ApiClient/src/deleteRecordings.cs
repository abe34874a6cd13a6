/*
 * Result shape carrying a single deleted flag read from the response.
 */
using Velvidor;

namespace Velvidor.Bbb.ApiClient
{
	public class deleteRecordings: Result
	{
		public bool deleted { get; set; }
	}
}
