/*
 * Maps VClass.VClassProvider, a conferencing back end. It has a name, type, display order, enable
 * flag, address, API endpoint and credentials, a version, a key and free-form Data. Online
 * classes, meetings and hourly schedule rows reference it, and the constructor starts those
 * collections empty.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("VClassProvider", Schema = "VClass")]
    public class VClassProvider
    {
        public VClassProvider()
        {
            VClass = new HashSet<VClass>();
            BbbMeeting = new HashSet<BbbMeeting>();
            VScheduleHour = new HashSet<VScheduleHour>();
        }

        [Key]
        public int ProviderId { get; set; }
        public bool Enable { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// An ordinary int column. Its name is also a SQL keyword, which EF Core quotes in the SQL
        /// it generates.
        /// </summary>
        public int Order { get; set; }
        public int Type { get; set; }
        public string Url { get; set; }
        public string ApiPass { get; set; }
        public string ApiUName { get; set; }
        public string ApiUrl { get; set; }
        public string Data { get; set; }
        public string Version { get; set; }
        public string PKey { get; set; }
        public virtual ICollection<VClass> VClass { get; set; }
        public virtual ICollection<BbbMeeting> BbbMeeting { get; set; }
        public virtual ICollection<VScheduleHour> VScheduleHour { get; set; }
    }
}
