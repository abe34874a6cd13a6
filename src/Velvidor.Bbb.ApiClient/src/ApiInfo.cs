/*
 * Reads the server's version from an API response: after the base class loads the message, a
 * successful response with a version element stores that element's text in Version and marks
 * success. When the element is absent, a warning is set and Version stays null.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using Velvidor;

namespace Velvidor.Bbb.ApiClient
{
    public class ApiInfo: BbbResponse
    {
        public ApiInfo() : base()
        {
        }

        public override async Task LoadMessage(HttpResponseMessage response)
        {
            await base.LoadMessage(response); 
           
            if (Success)
            {
                var xml = XDoc.Element("response");


                if (xml.Element("version") != null)
                {
                    Version = xml.Element("version").Value;
                    this.SetSuccess("Response is success","success");
                } 
                else
                {
                    this.SetWarning("Missing meeting id", "velvidor.meetingcreate.meetingid.notfound");
                }
            }

            await Task.CompletedTask; 

        }

        public string Version { get; set; }
    }
}
