/*
 * Maps a JSON payload whose "meeting" object carries an "internal-meeting-id" string onto
 * BEventAtt and BMeeting.
 */
using System.Text.Json.Serialization;

namespace Velvidor.Live.Manage.Controllers;
public class BEventAtt
{
    [JsonPropertyName("meeting")]
    public BMeeting Meeting { get; set; }
}

public class BMeeting
{
    [JsonPropertyName("internal-meeting-id")]
    public string MeetingId { get; set; }
}
