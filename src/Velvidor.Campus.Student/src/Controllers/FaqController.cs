/*
 * Shows the FAQ page: Index selects support categories with TypeId 2, loads each category's Faq
 * entries through Include, and passes the query to the view, which runs it when enumerating.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.EntityFrameworkCore;
using Velvidor.Data;
using Velvidor.Data.Core;
using Velvidor.Services;
using Velvidor.Campus.Student.Models;
using Velvidor.Campus.WebAdmin;
using Velvidor.Platform.Attributes;
using Velvidor.Extensions.Multitenancy;

namespace Velvidor.Campus.Student.Controllers
{
    [Authorize(Roles = "Admin,Reseller,Manager,UManager,Supporter,Student")]
    public class FaqController : BaseController<FaqController>
    {

        public FaqController(WebServices<FaqController> services, TDb db, ITenancyOptions<ModuleOptions> modules) : base(services, db, modules)
        {
        }
        public ActionResult Index(int? id)
        {
            var q = Db.SupportCategory.Include("Faq").Where(t => t.TypeId == 2); ;
            return View(q);
        }
    }
}
