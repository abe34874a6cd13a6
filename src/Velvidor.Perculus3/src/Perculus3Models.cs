using System.Text.Json;
using System.Text.Json.Serialization;

namespace Velvidor.Perculus3
{
    /// <summary>A request that names the provider (client) it goes to.</summary>
    public interface IClient
    {
        string ClientId { get; }
    }

    /// <summary>Connection of one Perculus3 provider (a VClassProvider row).</summary>
    public class Perculus3Settings
    {
        public string Url { get; set; }
        public string AuthUrl { get; set; } = "/connect/token";
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ClientId { get; set; }
        public string AccountId { get; set; }
        public string Version { get; set; }
    }

    /// <summary>Token reply of the sign-in endpoint.</summary>
    public class AuthResponse
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
        public string token_type { get; set; }
        public string error { get; set; }
        public string error_description { get; set; }
        public string FailedAccountParams { get; set; }
        public int FailedAttemptCount { get; set; }
        public int TotalAttemptCount { get; set; }
    }

    /// <summary>Body of POST /xapi/session.</summary>
    public class SessionCreate
    {
        public string name { get; set; }
        public string description { get; set; }
        public string duration { get; set; }
        public string lang { get; set; }
        public string start_date { get; set; }
        public string status { get; set; }
    }

    /// <summary>A session as the service returns it.</summary>
    public class SessionResponse
    {
        public string session_id { get; set; }
    }

    /// <summary>An attendee to add to a session (role a, e or u).</summary>
    public class AttendeeCreate : IClient
    {
        public string sessionId { get; set; }
        public string name { get; set; }
        public string surname { get; set; }
        public string email { get; set; }
        public string role { get; set; }
        [JsonIgnore]
        public string ClientId { get; set; }
    }

    /// <summary>The attendance code of an attendee and the join link built from it.</summary>
    public class AttendeeResponse
    {
        public string Code { get; set; }
        public string Url { get; set; }
        public string SessionId { get; set; }
        public string ClientId { get; set; }
    }

    /// <summary>Reply of the batch attendee endpoint.</summary>
    public class AttendeesResponse
    {
        public List<AttendeeApproved> approved { get; set; }
    }

    public class AttendeeApproved
    {
        public string attendance_code { get; set; }
    }

    /// <summary>A session report; its fields are kept as the service sends them.</summary>
    public class SessionStatView
    {
        [JsonExtensionData]
        public Dictionary<string, JsonElement> Values { get; set; }
    }

    /// <summary>A file to upload into a session's folder.</summary>
    public class FileUpload : IClient
    {
        public string ClientId { get; set; }
        public string FilePath { get; set; }
        public string dir_id { get; set; }
        public string session_id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string type { get; set; }
        public long size { get; set; }
        public string icon { get; set; }
        public string path { get; set; }
    }
}
