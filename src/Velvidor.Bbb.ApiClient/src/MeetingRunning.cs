/*
 * Reads whether a meeting is running. After the base class parses the message, the running element
 * of a successful response is converted with ToBoolean and stored in Running. Running stays null
 * both when the base reports failure and when the element is absent; an absent element also sets a
 * warning.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using Velvidor;

namespace Velvidor.Bbb.ApiClient
{
    public class MeetingRunning: BbbResponse<MeetingParamter>
    {
        public MeetingRunning(): base()
        {
            base.Name = "velvidor.bbb.meetingrunning";
        }

        public bool? Running { get; set; }

        public override async Task LoadMessage(HttpResponseMessage response)
        {
            await base.LoadMessage(response); 
           
            if (Success)
            {
                var xml = XDoc.Element("response");


                if (xml.Element("running") != null)
                {
                    Running = (xml.Element("running").Value).ToBoolean();
                    this.SetSuccess("Response is success", "success");
                }
                else {
                    this.SetWarning("Missing meeting id", "warning");
                }
            }

            await Task.CompletedTask;
        }
    }
}
