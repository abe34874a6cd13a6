/*
 * Result shape for a session start: a success flag, an optional redirect with its URL, and a typed
 * message.
 */
namespace Velvidor.Campus.Student
{
    public class SessionStarted
    {
        public bool Success { get; set; }
        public bool Redirect { get; set; }
        public string RedirectUrl { get; set; }
        public string MessageType { get; set; }
        public string Message { get; set; }
    }
}
