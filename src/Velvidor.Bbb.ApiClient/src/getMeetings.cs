/*
 * Result shape whose meetings list MeetingList reads after TXDeserializer maps the response.
 */
using System.Net.Http;
using Velvidor;

namespace Velvidor.Bbb.ApiClient
{
	public class getMeetings: Result 
	{
		public System.Collections.Generic.List<Meeting> meetings { get; set; }
	}
}
