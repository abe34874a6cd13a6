/*
 * Builds a ServerSettings collection with one section each for BbbWeb, Nginx, FlashClient,
 * FreeSWITCH and Html5Client. Each section loads its own values, and the filled set is returned.
 */
using System;
using System.Threading.Tasks;
using Velvidor.DependencyInjection;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Bbb.Sections;

namespace Velvidor.Bbb.HttpApi.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class SettingsController : BaseController<SettingsController>
    {
        public virtual IServerService Service => ServiceProvider.LazyGetRequiredService<IServerService>();

        public SettingsController(ILazyServiceProvider serviceProvider) : base(serviceProvider)
        {

        }

        [HttpGet]
        public async Task<ServerSettings> Settings2()
        {
            var set = new ServerSettings();

            set.Add(new BbbWeb());
            set.Add(new Nginx());
            set.Add(new FlashClient());
            set.Add(new FreeSWITCH());
            set.Add(new Html5Client());

            // Sections load one after another. An exception from LoadSetings leaves the action,
            // because nothing here catches it.
            foreach (var s in set)
            {
                s.LoadSetings();
            }

            return await Task.FromResult(set);
        }
    }
}
