/*
 * Replies to ExamSession with HTTP 200 and the body "ok" and touches no data. Unlike the other
 * controllers, it has no Authorize role list.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Data;
using Velvidor.Services;
using Velvidor.Campus.Student.Models;
using Velvidor.Learning.ExamModule;

namespace Velvidor.Campus.Student.Controllers
{
    public class KeepController : Controller
    {
        public KeepController()
        {
           
        }

        public IActionResult ExamSession(int id)
        {
            return Ok("ok");

        }
    }
}
