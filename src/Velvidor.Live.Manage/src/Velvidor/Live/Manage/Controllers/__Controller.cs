/*
 * Defines the filter model behind index pages: drop-down lists and selected ids for server,
 * department, unit and course, plus a search text and an enabled flag.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Velvidor.Live.Data;
using Velvidor.Live.Data.Entity;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Live.Manage.ViewModels;
using System.Collections.Generic;


using System.Net.Http;
using Velvidor.Live.Manage;
using Velvidor.Live.Models;
using Velvidor.Bbb.Events;
using Velvidor.Live.Manage.Services;
using System.Dynamic;
using Velvidor.Bbb.ApiClient;

namespace Velvidor.Live.Manage.Controllers
{
	public abstract class FilterIndex<T> : TIndex<T>
	{
		/// <summary>
		/// Lists start empty rather than null, so a view can render them before a controller fills
		/// them; Enabled starts true.
		/// </summary>
		public FilterIndex()
		{
			DepartmentList = new SelectList(new List<Velvidor.Models.DepartmentCore>(), "DepartmentId", "DepartmentName");
			UnitList = new SelectList(new List<Velvidor.Models.UnitCore>(), "UnitId", "UnitName");
			CourseList = new SelectList(new List<Velvidor.Models.CourseCore>(), "CourseId", "CourseName");
			ServerList = new SelectList(new List<Server>(), "ServerId", "Name");
			Enabled = true;
		}
		public SelectList ServerList { get; set; }
		public int? ServerId { get; set; }

		public SelectList DepartmentList { get; set; }
		public int? DepartmentId { get; set; }
		public SelectList UnitList { get; set; }
		public int? UnitId { get; set; }

		public SelectList CourseList { get; set; }
		public int? CourseId { get; set; }
		public string SearchBox { get; set; }
		public bool Enabled { get; set; }

	}
	/// <summary>
	/// Room index whose DataModel starts as a fresh RoomView and whose BatchTitle override returns
	/// a fixed text.
	/// </summary>
	public class RoomIndex : FilterIndex<RoomView>
	{
		public RoomIndex()
		{
			DataModel = new RoomView();
		}
		public override string BatchTitle => "Odalar";
	}
}
