/*
 * Wraps imported data with per-row import bookkeeping; every bookkeeping member carries
 * JsonIgnore, so System.Text.Json output holds Data and any subclass members.
 */
using System.Text.Json.Serialization;

namespace Velvidor
{
    public class IModel<T> : ImportBase
    {
        public T Data { get; set; }

    }
    public abstract class ImportBase
    {
        [JsonIgnore]
        public string Content { get; set; }
        [JsonIgnore]
        public bool Valid { get; set; }
        [JsonIgnore]
        public string ValidMessage { get; set; }
        [JsonIgnore]
        public bool Import { get; set; }
        [JsonIgnore]
        public string ImportMessage { get; set; }
    }
}
