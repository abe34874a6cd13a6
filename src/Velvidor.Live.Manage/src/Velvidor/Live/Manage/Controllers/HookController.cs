/*
 * Manages one webhook registration per server through that server's API client, and accepts the
 * event callbacks those hooks send. List, Create and Destroy each look the server up by ServerId
 * within the current CompanyId. Create and Destroy end by redirecting to List, which returns the
 * hook list as JSON or falls back to the server index with a warning. Server.HookId is the local
 * record of whether a hook exists. EventCall accepts anonymous callers and only logs event ids.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Data;
using Velvidor.Live.Bbb;
using Velvidor.Live.Data;

namespace Velvidor.Live.Manage.Controllers
{
    [Authorize(Roles = "Admin,Manager")]
    public class HookController : BaseController<HookController>
    {
        protected readonly TDb TDb;
        /// <summary>
        /// Supplies HooksCallbackUrl, the address that new hooks are given as their callback.
        /// </summary>
        ITenancyOptions<Live.Bbb.BbbOptions> Options;
        public HookController(Velvidor.Services.WebServices<HookController> services, LiveDb db, Velvidor.Data.TDb tdb, ITenancyOptions<Live.Bbb.BbbOptions> options) : base(services, db)
        {
            TDb = tdb;
            Options = options;
        }

        /// <summary>
        /// On success the server's hook list is returned as JSON. If the server is not found or the
        /// call fails, a warning is queued and the user is redirected to the server list.
        /// </summary>
        public async System.Threading.Tasks.Task<IActionResult> List(int ServerId)
        {
            // A ServerId that belongs to another company is handled exactly like a missing one.
            var server = Db.Server.FirstOrDefault(t => t.ServerId == ServerId && t.CompanyId == CompanyId);
            if (server != null)
            {
                var o = server.ApiClient();
                var r = await o.HookList();
                if (r.Success)
                    return Json(r.Data);
                this.MessageWarning(r.MessageKey, r.Message);
            }
            else
            {
                this.MessageWarning("server.notfound", "Sunucu bulunamadı !");
            }
            return RedirectToAction("Index", "Server");
        }
        public async System.Threading.Tasks.Task<IActionResult> Create(int ServerId)
        {
            var server = Db.Server.FirstOrDefault(t => t.ServerId == ServerId && t.CompanyId == CompanyId);
            if (server != null)
            {
                // A stored HookId prevents a second registration, so the remote create is called
                // only when no id is recorded.
                if (!server.HookId.HasValue)
                {
                    var r = await server.ApiClient().HookCreate(new Velvidor.Bbb.ApiClient.HookCreate { callbackURL = this.Options.Value.HooksCallbackUrl, getRaw = false });
                    if (r.Success)
                    {
                        // The hookID from the response is converted with ToInt before saving.
                        // SaveChanges runs only after the remote create succeeds, so a failed call
                        // leaves HookId unset.
                        server.HookId = System.ToltekObjectExtensions.ToInt(r.Data.hookID);
                        Db.SaveChanges();
                        this.MessageSuccess(r.MessageKey, "Takip eklendi");
                    }
                    else
                    {
                        this.MessageWarning(r.MessageKey, r.Message);
                    }
                }
                else
                {
                    this.MessageWarning("hook.exist", "Kayıt zaten var!");
                }
            }
            else
            {
                this.MessageWarning("server.notfound", "Sunucu bulunamadı !");
            }
            return RedirectToAction("List", "Hook", new { ServerId = ServerId });
        }
        public async System.Threading.Tasks.Task<IActionResult> Destroy(int ServerId)
        {
            var server = Db.Server.FirstOrDefault(t => t.ServerId == ServerId && t.CompanyId == CompanyId);
            if (server != null)
            {
                // When no HookId is recorded, no remote call is made and no message is queued; the
                // user is simply sent back to List.
                if (server.HookId.HasValue)
                {
                    var r = await server.ApiClient().HookDestroy(server.HookId.Value);
                    if (r.Success)
                    {
                        // HookId is cleared only after the remote side confirms removal, so a
                        // failed destroy keeps the local id.
                        server.HookId = null;
                        Db.SaveChanges();
                        this.MessageSuccess(r.MessageKey, "Takip kaldırıldı");
                    }
                    else
                    {
                        this.MessageWarning(r.MessageKey, r.Message);
                    }
                }
            }
            else
            {
                this.MessageWarning("server.notfound", "Sunucu bulunamadı !");
            }
            return RedirectToAction("List", "Hook", new { ServerId = ServerId });
        }

        [AllowAnonymous]
        public IActionResult EventCall(BCall call)
        {
            try
            {
                // A missing body or a null Event field is ignored. Any exception from parsing or
                // logging is caught and logged, and the caller always gets 200 OK.
                if (call != null && call.Event is not null)
                {
                    this.EventLog(call.Event);
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e, "EventCall");
            }
            return Ok();
        }

        public void EventLog(string e)
        {
            // Event holds a JSON array as text, so it is parsed a second time into BEvent items,
            // and the id in each item's data is written to the log.
            var events = System.Text.Json.JsonSerializer.Deserialize<List<BEvent>>(e);
            if (events is not null)
                foreach (var ev in events)
                {
                    Logger.LogInformation(ev.Data.EventId);
                }
        }
    }

    /// <summary>
    /// Describes the shape of the callback body, mapping the JSON names domain, event and timestamp
    /// to these properties. Event carries the nested event array as a string.
    /// </summary>
    public class BCall
    {
        [System.Text.Json.Serialization.JsonPropertyName("domain")]
        public string Domain { get; set; }
        [System.Text.Json.Serialization.JsonPropertyName("event")]
        public string Event { get; set; }
        [System.Text.Json.Serialization.JsonPropertyName("timestamp")]
        public string Timestamp { get; set; }
    }

    public class BEvent
    {
        [System.Text.Json.Serialization.JsonPropertyName("data")]
        public BEventData Data { get; set; }
    }

    public class BEventData
    {
        [System.Text.Json.Serialization.JsonPropertyName("type")]
        public string EventType { get; set; }
        [System.Text.Json.Serialization.JsonPropertyName("id")]
        public string EventId { get; set; }
        [System.Text.Json.Serialization.JsonPropertyName("attributes")]
        public BEventAtt Attributes { get; set; }
    }
}
