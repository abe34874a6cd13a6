/*
 * Admin and Manager pages for the live-class servers kept in LiveDb: a list, a details page,
 * several per-server pages, and create and edit forms. Each lookup projects LiveDb rows to a view
 * model with ProjectAsync, and when no row matches it falls back to ServerNotFound. Some
 * per-server pages also list InfoItem rows read from TDb. In Index and Edit, the Admin role lifts
 * the CompanyId filter, while other users see only their own company. LiveCompany needs no
 * sign-in; a key derived from the company id controls access to it.
 */
using Velvidor.Data;
using Microsoft.EntityFrameworkCore;
using Velvidor.Web.DataTable;
using Velvidor.Live.Data;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Configuration;
using Velvidor.Live.Data.Entity;
using Velvidor.Live.Models;
using Velvidor.Live.Manage.ViewModels;
using Velvidor.Bbb;
using AutoMapper;
using Server = Velvidor.Live.Data.Entity.Server;
using ServerView = Velvidor.Live.Models.ServerView;

namespace Velvidor.Live.Manage.Controllers
{
	/// <summary>
	/// Role check for the whole controller; LiveCompany opts out with AllowAnonymous.
	/// </summary>
	[Authorize(Roles = "Admin,Manager")]
	public class ServerController : TController<ServerController>
	{

		private LiveDb Db;
		private TDb TDb;
		public ServerController(Velvidor.Services.WebServices<ServerController> services,LiveDb db,TDb tdb) : base(services) 
		{
			Db=db;
			TDb=tdb;
		}

		/// <summary>
		/// Every lookup action that finds no row ends here: it queues a warning message and
		/// redirects to Index instead of returning a 404.
		/// </summary>
		public IActionResult ServerNotFound()
		{
			this.MessageWarning("server.notfound","Sunucu bulunamadı !");
			return RedirectToAction(nameof(Index));
		}		

		public  IActionResult Index()
		{
			var model=new ServerIndex();
			// This is an inner join, so a server with no ServerToday row is left out of the list.
			// The CompanyId test is skipped for Admins.
			model.Items=(from s in Db.Server
			join t in Db.ServerToday on s.ServerId equals t.ServerId
			where (s.CompanyId==CompanyId || User.IsInRole("Admin"))
			select new ServerView
			{
				ServerId=s.ServerId,
				Name=s.Name,
				Company=s.Company.CompanyName,
				CompanyOrder=s.Company.OrderIndex,
				CompanyId=s.CompanyId,
				Description=s.Description,
				Enable=s.Enable.Value,
				Frame=s.Enable.Value,
				Order=s.Order,
				Secret=s.Secret,
				Shared=s.Shared,
				TenantId=s.TenantId,
				Tracking=s.Tracking.Value,
				Url=s.Url,
				Version=s.Version,
				Tenant=s.Tenant.Name,
				TenantOrder=s.Tenant.Order,
				Stats=s.ServerStats,
				Live=s.ServerLive,
				Today=t
			}).ToList();

			return View(model);

		}


		
		[HttpGet]
		public async Task<IActionResult> Details(int id)
		{

			// Filters on the current CompanyId alone, with no Admin bypass as in Index and Edit.
			var q=Db.Server.Where(s => s.CompanyId==CompanyId && s.ServerId==id);

			// ProjectAsync yields the first projected row or null, and the type pattern sends null
			// to ServerNotFound.
			if (await q.ProjectAsync<ServerDetailsVM>() is ServerDetailsVM model)
			{
				return View(model);
			}
			else return ServerNotFound();
		}

		[AllowAnonymous]
		public IActionResult LiveCompany(int CompanyId,string CompanyKey)
		{

			// The expected key is the SHA-1 of App.CompanyKeyPrefix followed by the company id as
			// text. The == comparison is ordinal, so CompanyKey must match the form HashFx returns
			// exactly.
			var key = HashFx.getSha1(App.CompanyKeyPrefix+CompanyId);

			if (key==CompanyKey)
			{
				var model = new SessionIndex();
				return View(model);
			}
			else
			{
				this.MessageError("companykey_not_match","Kurum anahtarı geçersiz !");
				return RedirectToAction("Index","Home");
			}


		}

		public async Task<IActionResult> Api(int id)
		{

			var q=Db.Server.Where(p => p.ServerId==id);

		     
			if (await q.ProjectAsync<ServerApi>() is ServerApi model)
			{
				// The page lists the InfoItem rows of info id 522; Files and Commands do the same
				// with 523 and 524.
				model.Items=TDb.InfoItem.Where(t => t.InfoId==522).ToList();
				return View(model);
			}
			else return ServerNotFound();
			
		}

		public async Task<IActionResult> ApiMate(int id)
		{

			var q=Db.Server.Where(p => p.ServerId==id);
				
			if (await q.ProjectAsync<ServerApiMate>() is ServerApiMate model)
			{
				return View(model);
			}
			else return ServerNotFound();
			
		}

		public async Task<IActionResult> Files(int id,string FileKey)
		{

			var q=Db.Server.Where(p => p.ServerId==id);

			if (await q.ProjectAsync<ServerFiles>() is ServerFiles model)
			{
				// The FileKey from the request goes to the view unchanged.
				model.FileKey=FileKey;
				model.Items=TDb.InfoItem.Where(t => t.InfoId==523).ToList();
				return View(model);
			}
			else return ServerNotFound();
			
		}

		public async Task<IActionResult> Commands(int id)
		{

			var q=Db.Server.Where(p => p.ServerId==id);

			if (await q.ProjectAsync<ServerCommands>() is ServerCommands model)
			{
				model.Items=TDb.InfoItem.Where(t => t.InfoId==524).ToList();
				return View(model);
			}
			else return ServerNotFound();
			
		}

		public async Task<IActionResult> Logs(int id)
		{

			var q=Db.Server.Where(p => p.ServerId==id);

			if (await q.ProjectAsync<ServerLogs>() is ServerLogs model)
			{
				return View(model);
			}
			else return ServerNotFound();
			
		}

		public async Task<IActionResult> Reports(int id)
		{

			var q=Db.Server.Where(p => p.ServerId==id);

			if (await q.ProjectAsync<ServerReports>() is ServerReports model)
			{
				return View(model);
			}
			else return ServerNotFound();
			
		}

		[HttpGet]
		public IActionResult Create()
		{

			// The blank form starts with Enable and Shared on and UseApi and UseFrame off.
			var model=new ServerCreate() 
			{
				Version="2.2.0-77",
				Enable=true,
				Shared=true,
				UseApi=false,
				UseFrame=false
			};

			// The dropdown lists are not posted back, so the POST rebuilds them before it shows
			// the form again.
			model.CompanyList=new SelectList(Db.Company
			.Select(t => new { CompanyId=t.CompanyId, Name=t.CompanyName })
			.ToList(),"CompanyId","Name");

			model.TenantList=new SelectList(Db.Tenant
			.Select(t => new { TenantId=t.TenantId, Name=t.Name })
			.ToList(),"TenantId","Name");

			return View(model);

		}


		[HttpPost]
		public IActionResult Create(ServerCreate model)
		{
			if (ModelState.IsValid)
			{
				var item=Mapper.Map<Server>(model);
				// Server ids are not generated by the database: a form without one takes the next free id.
				if (item.ServerId==0) item.ServerId=(Db.Server.Max(t => (int?)t.ServerId) ?? 0)+1;
				// With existing ids 3 and 7 the new server gets 8, because gaps are never
				// refilled. An empty table gives 1.
				Db.Server.Add(item);
				Db.SaveChanges();
				this.MessageSuccess("server.added","Server Added");
				return RedirectToAction("Details",new { id=item.ServerId });
			}
			model.CompanyList=new SelectList(Db.Company
			.Select(t => new { CompanyId=t.CompanyId, Name=t.CompanyName })
			.ToList(),"CompanyId","Name");

			model.TenantList=new SelectList(Db.Tenant
			.Select(t => new { TenantId=t.TenantId, Name=t.Name })
			.ToList(),"TenantId","Name");

			return View( model );
		}

		[HttpGet]
		public async Task<IActionResult> Edit(int id)
		{

			// Same access rule as Index: the server must belong to the current company, unless the
			// user is an Admin.
			var q=Db.Server.Where(s => s.ServerId==id && (s.CompanyId==CompanyId || User.IsInRole("Admin")));

			if (await q.ProjectAsync<ServerEdit>() is ServerEdit model)
			{
				model.CompanyList=new SelectList(Db.Company
				.Select(t => new { CompanyId=t.CompanyId, Name=t.CompanyName })
				.ToList(),"CompanyId","Name");

				model.TenantList=new SelectList(Db.Tenant
				.Select(t => new { TenantId=t.TenantId, Name=t.Name })
				.ToList(),"TenantId","Name");
				
				return View(model);
			}
			else return ServerNotFound();
		}

		[HttpPost]
		public IActionResult Edit(ServerEdit model)
		{
			if (ModelState.IsValid)
			{
				// The access filter is applied again to the posted ServerId, so a POST for another
				// company's server reaches ServerNotFound.
				var item=Db.Server.FirstOrDefault(t => t.ServerId==model.ServerId && (t.CompanyId==CompanyId || User.IsInRole("Admin")));

				if (item is not null)
				{
					// Only Name and Order are copied from the form; the entity keeps its other
					// values.
					item.Name=model.Name;
					item.Order=model.Order;
					Db.SaveChanges();
					this.RecordUpdated();
					return RedirectToAction(nameof(Index));
				}
				else return ServerNotFound();


			}


			return View(model);


		}






	}
}
