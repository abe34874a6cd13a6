/*
 * Adds shortcuts that turn a server id or server record into API and meeting clients, and that
 * show a response's outcome as a controller message.
 */
using Velvidor.Live.Data;
using Velvidor.Live.Data.Entity;
using Velvidor.Live.Models;
using System.Linq;
using Velvidor.Bbb;
using Velvidor.Bbb.ApiClient;
using Velvidor.Bbb.Client;
using BbbClient = Velvidor.Bbb.BbbClient;

namespace Velvidor.Live.Manage
{
	public static class ControllerExtensions
	{
		public static void MessageResponse(this TController controller, TResponse response)
		{
			// A success shows a success message; a failure with no Error object is a warning; any
			// other failure is an error.
			if (response.Success) {
				controller.MessageSuccess(response.MessageKey, response.Message);
			}
			else if(response.Error == null) {
				controller.MessageWarning(response.MessageKey, response.Message);
			} else {
				controller.MessageError(response.MessageKey, response.Message);
			}
		}
		public static ServerBase? ServerBase(this LiveDb Db, int id)
		{			
			// Only id, name, url and secret are selected. FirstOrDefault yields null for an
			// unknown id, which the id-based overloads pass on as null.
			var find = Db.Server.Where(p=>p.ServerId ==id).Select(p=>new ServerBase  {
					ServerId=p.ServerId,
					Name=p.Name,
					Url=p.Url,
					Secret=p.Secret
			});
			var server = find.FirstOrDefault();
			return server;
		}


		public static ApiClient? ApiClient(this LiveDb Db, int id)
		{
			var server = Db.ServerBase(id);
			return server?.ApiClient();
		}

		public static ApiClient ApiClient(this ServerBase server)
		{
			return new ApiClient(server.Url,server.Secret);
		}

		/// <summary>
		/// Builds from the entity's Url and Secret directly, without a query.
		/// </summary>
		public static ApiClient ApiClient(this Velvidor.Live.Data.Entity.Server server)
		{
			return new ApiClient(server.Url, server.Secret);
		}

		public static BbbClient? Client(this LiveDb Db, int id)
		{
			var server = Db.ServerBase(id);
			return server?.Client();
		}

		public static BbbClient Client(this ServerBase server)
		{
			return new BbbClient(server.Url, server.Secret);
		}

		public static BbbClient Client(this Velvidor.Live.Data.Entity.Server server)
		{
			return new BbbClient(server.Url, server.Secret);
		}
	}
}
