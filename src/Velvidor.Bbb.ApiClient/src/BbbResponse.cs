/*
 * Adds BigBlueButton reply handling to the generic response. After the base load, and only when it
 * reports Success, the body is parsed as XML and returncode picks success or warning. message and
 * messageKey are copied whenever present, whatever the returncode. BbbResponse<P> also records the
 * request parameter before loading.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;
using Velvidor.Bbb.Models;

namespace Velvidor.Bbb.ApiClient
{
    public class BbbResponse:ApiResponse
    {
        public XDocument XDoc;

        public override async Task LoadMessage(HttpResponseMessage response)
        {
            await base.LoadMessage(response);
            if (Success)
            {
                System.IO.StringReader strm = new System.IO.StringReader(Response);
                // Parse errors or a missing response or returncode element throw out of this
                // method; ApiClient's callers catch them into SetError.
                XDoc = XDocument.Load((System.IO.TextReader)strm);
                var el = XDoc.Element("response");
                if (el.Element("returncode").Value == "SUCCESS")
                {
                    this.SetSuccess("Response is success", "velvidor.bbbdata.success");
                }
                else
                {
                    this.SetWarning("Response is invalid !", "velvidor.bbbdata.warning");
                }

                if (el.Element("messageKey") != null)
                {
                    MessageKey = el.Element("messageKey").Value;
                }
                if (el.Element("message") != null)
                {
                    Message = el.Element("message").Value;
                }
            }

        }
    }
    public class BbbResponse<P> : BbbResponse where P:BbbParameter
    {
        public P Parameter { get; set; }

        public virtual async Task LoadMessage(HttpResponseMessage response, P p)
        {
            Parameter = p;
            await LoadMessage(response);
        }
    }
}
