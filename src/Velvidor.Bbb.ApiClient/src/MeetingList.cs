/*
 * Deserializes the response as getMeetings and exposes its meetings as Data. When no list was
 * produced, an empty list is substituted, so Data is a list whenever this method completes.
 * MeetingsCount is set only from a real list; otherwise it keeps its previous value, which is 0 on
 * a new instance.
 */
using System;

using Velvidor;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace Velvidor.Bbb.ApiClient
{
	public class MeetingList : BbbData<List<Velvidor.Bbb.ApiClient.Meeting>, EmptyParameter>
	{
        public int MeetingsCount { get; set; }

		public MeetingList()
		{
			base.Name = "velvidor.bbb.meetinglist";
		}

		public override async Task LoadData()
        {
            var response = (new Velvidor.Bbb.ApiClient.TXDeserializer()).Deserialize<getMeetings>(base.Response);
            if (response.meetings != null)
            {
                base.Data = response.meetings;
                MeetingsCount = base.Data.Count;
            }
            else {
                base.Data = new List<Meeting>();
            }
            this.SetSuccess("Response is success", "success");
			await Task.CompletedTask;
		}
	}
}
