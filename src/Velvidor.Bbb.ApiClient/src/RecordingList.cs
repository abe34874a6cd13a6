/*
 * Wraps the recording replies. RecordingList parses the getRecordings reply into a list, and
 * RecordingParameter supplies the meeting filter. RecordingDelete reads the deleted flag after the
 * base reply has been loaded.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Velvidor.Bbb.ApiClient
{
    /// <summary>Reply of getRecordings: the recordings, an empty list when there are none.</summary>
    public class RecordingList : BbbData<List<Record>, RecordingParameter>
    {
        public RecordingList()
        {
            Name = "velvidor.bbb.recordinglist";
        }

        public override async Task LoadData()
        {
            // When the reply has no recordings element, Data becomes an empty list rather than
            // null, so callers can iterate without a check.
            Data = new TXDeserializer().Deserialize<getRecordings>(Response).recordings ?? new List<Record>();
            await Task.CompletedTask;
        }
    }

    /// <summary>Reply of getRecordings for one recordID.</summary>
    public class RecordingInfo : BbbData<Record, RecordingParameter>
    {
        public RecordingInfo()
        {
            Name = "velvidor.bbb.recordinginfo";
        }
    }

    public class RecordingParameter : BbbParameter
    {
        public string MeetingId { get; set; }

        public override void LoadParameters()
        {
            // Only the meeting id is sent as a filter.
            Add("meetingID", MeetingId);
        }
    }

    /// <summary>Reply of deleteRecordings.</summary>
    public class RecordingDelete : BbbResponse<EmptyParameter>
    {
        public RecordingDelete()
        {
            Name = "velvidor.bbb.recordingdelete";
        }

        public bool Deleted { get; set; }

        public override async Task LoadMessage(HttpResponseMessage response)
        {
            // The base load runs first. Deleted is parsed only when Success is set afterwards, and
            // otherwise stays false.
            await base.LoadMessage(response);
            if (Success)
            {
                Deleted = new TXDeserializer().Deserialize<deleteRecordings>(Response).deleted;
            }
        }
    }
}
