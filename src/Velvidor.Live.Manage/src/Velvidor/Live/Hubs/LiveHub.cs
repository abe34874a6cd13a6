/*
 * Pushes live statistics, recent session logs and server lists to SignalR clients, each scoped to
 * the company of the connection's tenant. A client first calls LoadServices with the services it
 * shows; that joins it to groups of those names and sends it the current data. After that,
 * LiveUpdate and LogsUpdate broadcast fresh data to groups. Every query filters by the Company
 * property, which resolves the tenant from the connection's request.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Velvidor.Live.Data;
using Velvidor.Live.Data.Entity;
using Velvidor.Live.Manage.ViewModels;
using Velvidor.Live.Models;
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace Velvidor.Live.Hubs
{
	public class LiveHub : Hub
	{
		/// <summary>
		/// A new hub is created for each call, so these fields keep nothing between calls;
		/// per-connection state has to live in groups.
		/// </summary>
		private LiveDb Db;
		private IMapper Mapper;
		private ITenancyOptions<CompanyModel> Tenancy;
		private IHttpContextAccessor Accessor;
		// Read when a method runs: over long polling no request is current then, so the connection's own request is made current.
		private CompanyModel Company { get { Accessor.HttpContext ??= Context.GetHttpContext(); return Tenancy.Value; } }

		public LiveHub(IMapper mapper, ITenancyOptions<CompanyModel> company, LiveDb db, IHttpContextAccessor accessor)
		{
			Mapper = mapper;
			Tenancy = company;
			Accessor = accessor;
			Db = db;
		}



		public async Task LoadServices(string arg)
		{
			// For example LiveService,RecordService joins two groups and triggers both sends
			// below.
			var services = StringSplitJoin.SplitToList(arg, ",");
			foreach (var item in services) {
				await Groups.AddToGroupAsync(Context.ConnectionId, item);
			}

			if (services.Any(t => t == "LiveService")) {
				await Clients.Caller.SendAsync("LiveLoad", LiveData());
			}

			if (services.Any(t => t == "RecordService" || t == "ArchiveService")) {
				await Clients.Caller.SendAsync("LogsLoad", LogsData());
			}

		}


		public StatsModel LiveData()
		{
			// Returns null when no company row matches. The live figures use sessions that are not
			// deleted and have Status equal to 3, while RecordCount counts every non-deleted
			// session with Status above 1.
			return Db.Company.Where(c => c.CompanyId == Company.CompanyId).Select(c => new StatsModel {
				ServerCount = c.Server.Count(s => s.Enable.Value),
				RoomCount = c.Room.Count(r => !r.Deleted),
				MeetingCount = c.Meeting.Count(t => !t.Deleted),
				SessionCount = c.Session.Count(t => !t.Deleted && t.Status == 3),
				RecordCount = c.Session.Count(t => !t.Deleted && t.Status > 1),

				ModeratorsCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.ModeratorsCount),
				ViewerCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.ViewerCount),
				ListenerCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.ListenerCount),
				CamCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.CamCount),
				ScreenCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.ScreenCount),
				VoiceCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.VoiceCount),
				PresentationCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.PresentationCount),
				PollCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.PollCount),
				MessageCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.MessageCount),
				MediaCount = c.Session.Where(t => !t.Deleted && t.Status == 3).Sum(s => s.SessionStats.MediaCount)
			}).FirstOrDefault();
		}


		public async Task LiveUpdate()
		{
			// Reaches only connections in the group named Live; LoadServices adds a connection to
			// groups named exactly as the strings it was given.
			await Clients.Group("Live").SendAsync("LiveLoad", LiveData());
		}


		public List<SessionLogView> LogsData()
		{
			var find = Db.SessionLog.Where(t => t.CompanyId == Company.CompanyId)
				.OrderByDescending(o => o.LogDate).Take(10);
			// ProjectTo maps inside the query, so only the ten newest rows for the company are
			// fetched.
			var data = Mapper.ProjectTo<SessionLogView>(find).ToList();
			return data;
		}


		public async Task LogsUpdate()
		{
			await Clients.Group("Logs").SendAsync("LogsLoad", LogsData());
		}


		public async Task LoadServers()
		{
			var find = Db.Company.Where(c => c.CompanyId == Company.CompanyId).SelectMany(c => c.Server);
			var data = find.ProjectTo<ServerLive>(Mapper.ConfigurationProvider).ToList();
			await Clients.Caller.SendAsync("LoadServers", data);
		}

		public async Task UpdateServer(ServerLive server)
		{
			// Sent to every connection, with no company filter.
			await Clients.All.SendAsync("UpdateServer", server);
		}
	}

}
