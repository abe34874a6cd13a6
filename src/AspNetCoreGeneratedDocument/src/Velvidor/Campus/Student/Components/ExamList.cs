/*
 * Shows the signed-in user's currently available exams in a dashboard widget. It reads the user id
 * from the claims principal and asks ExamQuery for all of that student's exams under the tenant's
 * exam options. It keeps only those flagged Avaible, and without a user id it renders an empty
 * list.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

using Velvidor.Data;
using Velvidor.Services;
using Velvidor.Models;
using Velvidor.Services.Dashboard;
using Velvidor.Campus.Student.ViewModels;
using Velvidor.Campus.Student.Models;

namespace Velvidor.Campus.Student.Components
{
    public class ExamList:ViewComponent
    {

        private TDb Db { get; set; }
        private ITenancyOptions<ExamOptions> Options { get; set; }
            
        public ExamList(TDb db,ITenancyOptions<ExamOptions> options)
        {
            Db = db;
            Options = options;
        }

        public void Load()
        {
        }

        public async Task<IViewComponentResult> InvokeAsync(WidgetView w)
        {
            var userId= UserClaimsPrincipal.UserId();
            if (userId != null)
            {
                var items = ExamQuery.StudentExamsAll(Db, userId.Value, Options.Value, "");
                // The availability filter runs in memory on the list the query returned, and
                // calling ToList again keeps the view's model a list.
                items = items.Where(t => t.Avaible).ToList();
                return await Task.FromResult( View(items));
            }

            // An empty list rather than null gives the view a non-null model when no user id is
            // present.
            return await Task.FromResult(View(new List<StudentExam>()));
        }
    }
}
