#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Velvidor;
    using Velvidor.Campus;
    using Velvidor.Campus.Announces;
    using Velvidor.Campus.Assignments;
    using Velvidor.Campus.Calendars;
    using Velvidor.Campus.Exams;
    using Velvidor.Campus.Student;
    using Velvidor.Campus.Student.Models;
    using Velvidor.Platform.Models;
    using Velvidor.Platform.SmartAdmin.Models.Base;
    using Velvidor.Platform.SmartAdmin.Models;
    using Velvidor.Web;
    using Velvidor.Web.TagHelpers;
    using Velvidor.Web.TagHelpers.Bootstrap4;
}
#pragma warning restore 1591
