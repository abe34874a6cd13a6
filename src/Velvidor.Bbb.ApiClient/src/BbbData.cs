/*
 * Turns a BigBlueButton XML reply into status, messages and a typed Data value. BbbData<M,P>
 * records the request parameter and then defers to BbbData<M>.LoadMessage. That method reads the
 * body, checks response/returncode and, on SUCCESS, calls LoadData to deserialize the body into M
 * and run CheckData. Every failure path ends in SetWarning or SetError rather than an exception.
 */
using System;
using System.Threading.Tasks;
using System.Xml.Linq;
using Velvidor.Bbb.Models;
using System.IO;
using System.Xml.Serialization;
using System.Net.Http;
using Velvidor;
using Velvidor.Bbb.ApiClient;
using Velvidor.Bbb;
using RestSharp.Serialization;

namespace Velvidor.Bbb.ApiClient
{
    public class BbbData<M,P>:BbbData<M> where P:BbbParameter
    {
        public P Parameter { get; set; }

        public virtual async Task LoadMessage(HttpResponseMessage message,P p)
        {
            // The parameter is stored before parsing, so it is already set while LoadData and
            // CheckData run.
            Parameter = p;
            await base.LoadMessage(message);
        }
    }

    public class BbbData<M> : ApiData<M>
    {
        /// <summary>
        /// Holds the parsed reply; it stays null when the HTTP status fails, the content is
        /// missing, or reading fails before parsing.
        /// </summary>
        public XDocument XDoc = null;

        public override async Task LoadMessage(HttpResponseMessage message)
        {
            StatusCode = message.StatusCode;
            if (message.IsSuccessStatusCode)
            {
                if (message.Content != null)
                {
                    try
                    {
                        Response = await message.Content.ReadAsStringUTF8Async();
                        StringReader strm = new StringReader(Response);
                        // A parse error, or a missing response or returncode element (null
                        // dereference), throws into the catch below and becomes SetError.
                        XDoc = XDocument.Load((TextReader) strm);
                        var el = XDoc.Element("response");
                        if (el.Element("returncode").Value == "SUCCESS")
                        {
                            this.SetSuccess("Response is success", "success");
                            await LoadData();
                        }
                        else
                        {
                            // The generic warning is replaced by the server's own text only when
                            // both the message and messageKey elements exist.
                            this.SetWarning("Response is invalid !", "warning");
                            if (el.Element("messageKey") != null && el.Element("message") != null)
                            {
                                this.SetWarning(el.Element("message").Value, el.Element("messageKey").Value);
                            }

                        }
                    }
                    catch (Exception e)
                    {
                        this.SetError(e,"Content read error !","error");
                    }
                    
                }
                else
                {
                    this.SetWarning("Content is empty","warning");
                }
            }
            else
            {
                this.SetWarning("Response is invalid","warning");
            }
        }

        public override async Task LoadData()
        {
            // The raw Response string is deserialized, not XDoc, and CheckData runs only after
            // Data has been assigned.
            Data = new TXDeserializer().Deserialize<M>(Response);
            CheckData();
            await Task.CompletedTask;
        }
    }
}
