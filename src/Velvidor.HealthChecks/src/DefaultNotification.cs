using System.Text.Json.Serialization;

namespace Velvidor
{
    /// <summary>
    /// Represents a default notification model that contains a single message.
    /// </summary>
    public class DefaultNotification
    {
        /// <summary>
        /// Gets or sets the notification message content.
        /// </summary>
        [JsonPropertyName("message")]
        public string Message { get; set; }
    }

}
