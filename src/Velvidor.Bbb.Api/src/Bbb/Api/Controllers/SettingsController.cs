/*
 * Exposes configuration for inspection. Raw returns the configured settings files with their
 * current text, and Settings2 builds one entry per component (BbbWeb, Nginx and the others) and
 * has each load its own settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Velvidor.Bbb.Sections;

namespace Velvidor.Bbb.Api.Controllers
{
    [ApiController]
    [Route("[controller]/[action]")]
    public class SettingsController : ControllerBase
    {
        private readonly Microsoft.Extensions.Logging.ILogger<SettingsController> Logger;
        private readonly ApiSettings ApiSettings;

        public SettingsController(IOptions<ApiSettings> options, Microsoft.Extensions.Logging.ILogger<SettingsController> logger)
        {

            Logger = logger;
            // Options are read once here; the SettingsFiles list inside ApiSettings is the list
            // Raw fills and returns.
            this.ApiSettings = options.Value;
        }

        [HttpGet]
        public List<SettingsFile> Raw()
        {
            var files = this.ApiSettings.SettingsFiles;
            foreach (var file in files)
            {
                // A missing file does not fail the request: its Content gets a fixed message
                // instead, so every entry comes back with some text.
                if (System.IO.File.Exists(file.Path))
                {
                    // The whole file is read synchronously on each call, so the reply shows the
                    // file as it is at request time.
                    file.Content = System.IO.File.ReadAllText(file.Path);
                }
                else
                {
                    file.Content = "File Not Found !";
                }
            }
            return files;
        }

        [HttpGet]
        public async Task<ServerSettings> Settings2()
        {
            ServerSettings settings = new ServerSettings();
            settings.Add(new BbbWeb());
            settings.Add(new Nginx());
            settings.Add(new FlashClient());
            settings.Add(new FreeSWITCH());
            settings.Add(new Html5Client());
            foreach (var item in settings)
            {
                // Each component loads its own settings, in the order they were added above.
                item.LoadSetings();
            }

            await Task.CompletedTask;
            return settings;
        }
    }
}
