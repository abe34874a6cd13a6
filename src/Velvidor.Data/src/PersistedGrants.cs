/*
 * Stores a persisted grant row under a string key: subject, client, type, session and Data text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("PersistedGrants", Schema = "Identity")]
    public class PersistedGrants
    {
        /// <summary>
        /// The string Key is never generated, so it must be set and be unique for each row.
        /// </summary>
        [Key]
        public string Key { get; set; }
        public string SubjectId { get; set; }
        public string ClientId { get; set; }
        public string Type { get; set; }
        public string SessionId { get; set; }
        public string Data { get; set; }
    }
}
