/*
 * Names the operation and otherwise defers entirely to the base class. Its LoadMessage override
 * only awaits the base version and adds no parsing.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using Velvidor;


namespace Velvidor.Bbb.ApiClient
{
	public class MeetingEnd: BbbResponse<MeetingParamter>
	{
		public MeetingEnd() : base()
		{
			base.Name = "velvidor.bbb.meetingend";
		}

        public override async Task LoadMessage(HttpResponseMessage response)
        {
            await base.LoadMessage(response); 
        }
    }
}
