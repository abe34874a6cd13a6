/*
 * Reads the hook-removal reply from the parsed XML, stores the removed flag in Data, and records
 * success or a warning; it takes no parameters.
 */
using RestSharp;
using System;
using System.Threading.Tasks;
using Velvidor;

namespace Velvidor.Bbb.ApiClient
{
    public class HooksDestroy : BbbData<bool?, EmptyParameter>
    {
        public HooksDestroy()
        {
            base.Name = "velvidor.bbb.hookdestroy";
        }
        public override async Task LoadData()
        {
            // Only a present removed element counts as an answer; without it, Data is left
            // untouched and just a warning is set.
            if (base.XDoc.Element("response").Element("removed") != null)
            {
                base.Data = base.XDoc.Element("response").Element("removed").Value.ToBoolean();
                this.SetSuccess("Response is success");
            }
            else
            {
                this.SetWarning("Missing meeting id");
            }
            // The method does no real asynchronous work; awaiting a completed task only satisfies
            // the async signature.
            await Task.CompletedTask;
        }
    }
}
