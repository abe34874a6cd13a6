/*
 * Maps a device in App.Device to one required company and to the UserDevice rows that refer to it;
 * the constructor starts that collection empty.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Device", Schema = "App")]
    public class Device
    {
        public Device()
        {
            UserDevice = new HashSet<UserDevice>();
        }

        [Key]
        public int DeviceId { get; set; }
        public int CompanyId { get; set; }
        public virtual Company Company { get; set; }
        public virtual ICollection<UserDevice> UserDevice { get; set; }
    }
}
