/*
 * Request parameter types. BbbParameter adds a per-request server id, URL and secret to the
 * generic parameter. EmptyParameter carries only the entries given to it, and MeetingParamter
 * contributes a meetingID entry.
 */
using System.Collections.Generic;
using Velvidor;
using Velvidor.Bbb.Models;

namespace Velvidor.Bbb
{
    public abstract class BbbParameter : ApiParameter
    {
        public BbbParameter()
        {
        }

        public BbbParameter(Dictionary<string, string> prms) : base(prms)
        {
        }

        public string ServerId { get; set; }
        /// <summary>
        /// ApiClient fills ServerUrl and ServerSecret from its own values only when these are
        /// empty.
        /// </summary>
        public string ServerUrl { get; set; }
        public string ServerSecret { get; set; }
    }

    public class EmptyParameter : BbbParameter
    {
        public EmptyParameter() : base()
        {
        }

        public EmptyParameter(Dictionary<string, string> prms) : base(prms)
        {
        }

        public override void LoadParameters()
        {
        }
    }

    public class MeetingParamter : BbbParameter
    {
        public string meetingID { get; set; }

        public MeetingParamter(string meetingid)
        {
            meetingID = meetingid;
        }

        public override void LoadParameters()
        {
            Add("meetingID", meetingID);
        }
    }
}
