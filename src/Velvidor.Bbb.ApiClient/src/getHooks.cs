/*
 * Result shape for a hook listing: hooks holds one Hook per item, and each Hook keeps its
 * identifiers, callback URL and flags as strings.
 */
using System.Collections.Generic;
using System.Net.Http;
using Velvidor;

namespace Velvidor.Bbb.ApiClient
{
	public class getHooks: Result
	{
		public System.Collections.Generic.List<Hook> hooks { get; set; }
	}

    public class Hook
	{
		public string hookID { get; set; }
		public string meetingID { get; set; }
		public string callbackURL { get; set; }
		public string permanentHook { get; set; }
		public string rawData { get; set; }
	}
}
