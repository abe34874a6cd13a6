/*
 * Holds provider, database and connection values with no defaults, so each starts null until set.
 */
namespace Velvidor.Services.Import
{
	public class ImportsSettings
	{
		public string Provider { get; set; }

		public string Database { get; set; }

		public string Connection { get; set; }
	}
}
