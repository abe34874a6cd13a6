/*
 * Turns the raw response text into a Meeting with TXDeserializer and marks success when parsing
 * completes. Any exception is recorded through SetError instead of escaping. CheckData then sets a
 * warning when a Meeting was produced but its ExternalId is null or empty.
 */
using System;
using System.Threading.Tasks;
using Velvidor;

namespace Velvidor.Bbb.ApiClient
{
    public class MeetingInfo: BbbData<Meeting, MeetingParamter>
	{
		public MeetingInfo() : base()
        {
			base.Name = "velvidor.bbb.meetinginfo";            
		}

		public override async Task LoadData()
        {
            try
            {
                base.Data = (new Velvidor.Bbb.ApiClient.TXDeserializer()).Deserialize<Meeting>(base.Response);
                this.SetSuccess("Response is success", "success");
            }
            catch (Exception e)
            {               
                this.SetError(e);
            }

            await Task.CompletedTask;
		}

        public override void CheckData()
        {
            if(base.Data != null)
            {
                if(String.IsNullOrEmpty(base.Data.ExternalId))
                {
                    this.SetWarning("Meetings nof found", "warning");
                }
            }
        }
    }
}
