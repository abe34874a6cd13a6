/*
 * Holds one server's settings, its owning company and tenant, ordering and flags, together with
 * its stats, live state and today's figures for display.
 */
using System;
using Velvidor.Bbb.Models;
using Velvidor.Live.Data.Entity;

namespace Velvidor.Live.Models
{
	public class ServerView
	{
		/// <summary>
		/// Stats and Live start as empty objects so views can read them at once; Today stays null
		/// until assigned.
		/// </summary>
		public ServerView()
		{
			Stats = new ServerStats();
			Live = new ServerLive();
		}
		public int? ServerId { get; set; }
		public string Name { get; set; }
		public string Secret { get; set; }
		public string Url { get; set; }
		public string Version { get; set; }
		public int? CompanyId { get; set; }
		public int CompanyOrder { get; set; }
		public string Company { get; set; }
		public int? TenantId { get; set; }
		public int TenantOrder { get; set; }
		public string Tenant { get; set; }
		public int Order { get; set; }
		public bool Enable { get; set; }
		public bool Tracking { get; set; }
		public bool Shared { get; set; }
		public bool Frame { get; set; }
		public string Description { get; set; }

		public ServerStats Stats { get; set; }
		public ServerLive Live { get; set; }
		public ServerToday Today { get; set; }
	}
}
