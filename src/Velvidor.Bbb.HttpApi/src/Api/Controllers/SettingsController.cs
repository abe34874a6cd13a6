/*
 * Builds a fixed list of configuration sections, has each load its own settings, and returns the
 * filled collection.
 */
using Microsoft.AspNetCore.Mvc;
using Velvidor.Bbb.Api.Sections;
using Velvidor.DependencyInjection;

namespace Velvidor.Bbb.Api.Controllers;

[ApiController]
[Route("[controller]/[action]")]
public class SettingsController : BaseController<SettingsController>
{
    public virtual IServerService Service => this.ServiceProvider.LazyGetRequiredService<IServerService>();
    public SettingsController(ILazyServiceProvider serviceProvider) 
        : base(serviceProvider)
    {
       

    }




    [HttpGet]
    public async Task<ServerSettings> Settings2()
    {
        var sections = new ServerSettings();
        sections.Add(new BbbWeb());
        sections.Add(new Nginx());
        sections.Add(new FlashClient());
        sections.Add(new FreeSWITCH());
        sections.Add(new Html5Client());

        
        // Loading starts only after every section has been added, and runs in the order they were
        // added.
        foreach (var section in sections)
        {
            section.LoadSetings();
        }


        // The work is synchronous, and Task.FromResult only satisfies the async signature.
        return await Task.FromResult<ServerSettings>(sections);
    }

}
