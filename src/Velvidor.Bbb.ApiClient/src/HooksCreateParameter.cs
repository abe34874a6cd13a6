/*
 * Holds the meeting ID, callback URL and optional raw flag for hook creation, and passes each to
 * the base parameter collection under its request name.
 */
using RestSharp;
using System.Collections.Generic;
using Velvidor;

namespace Velvidor.Bbb.ApiClient
{
    public class HooksCreateParameter : BbbParameter
    {
        public HooksCreateParameter(Dictionary<string, string> prms) : base(prms)
        {
        }

        /// <summary>
        /// The keys are fixed string literals, so renaming a property does not change the name that
        /// is sent.
        /// </summary>
        public override void LoadParameters()
        {
            base.Add("meetingID", meetingID);
            base.Add("callbackURL", callbackURL);
            base.Add("getRaw", getRaw);
        }
        public string meetingID { get; set; }
        public string callbackURL { get; set; }
        public bool? getRaw { get; set; }

    }
}
