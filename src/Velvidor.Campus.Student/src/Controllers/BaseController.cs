/*
 * Gives student-area controllers a shared database context and module options, plus helpers for
 * absolute URLs, a per-user filter and file-type lookup.
 */
using System.IO;
using System.Linq;

using Microsoft.AspNetCore.Mvc;
using Velvidor.Data;
using Velvidor.Campus.Records;
using Velvidor.Campus.Student.Filters;

namespace Velvidor.Campus.Student.Controllers
{
	public abstract class BaseController<T> : TController<T>
		where T : Controller
	{
		public readonly TDb Db;
		public readonly ModuleOptions Modules;

		public BaseController(Velvidor.Services.WebServices<T> services, 
			TDb db,
			Velvidor.ITenancyOptions<ModuleOptions> modules)
			: base(services)
		{
			Db = db;
			Modules = modules.Value;
		}

		public string RequestUrl(string url)
		{
			// Non-local URLs not starting with ~/ are returned unchanged; others become absolute,
			// with the port added unless it is absent or 80.
			if (!Url.IsLocalUrl(url) && !url.StartsWith("~/"))
				return url;
			return Request.Scheme + "://" + Request.Host.Host + (Request.Host.Port.HasValue && Request.Host.Port != 80 ? ":" + Request.Host.Port : "") + Url.Content(url);
		}
		
		/// <summary>
		/// A new filter is built on each access from the current company and user ids.
		/// </summary>
		public IUserFilter Filter =>
			new UserFilter
			{
				CompanyId = CompanyId,
				UserId = UserId,
				RoleId = 4,
            };

        public int? FileTypeId(string file)
        {
            var fileTypes = Db.FileType.Where(t => t.Extensions != null).ToList();
            // For "Report.PDF" this yields "pdf"; the first type whose lowercased Extensions text
            // contains it wins, else null.
            var ext = Path.GetExtension(file).Replace(".", "").ToLower();

            if (!string.IsNullOrEmpty(ext))
            {
                var type = fileTypes.FirstOrDefault(t => t.Extensions.ToLower().Contains(ext));
                if (type != null)
                    return type.TypeId;
            }
            return null;
        }
    }
}
