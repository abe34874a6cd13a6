/*
 * Maps a setting value stored as text, found by a group key and setting key pair, with a byte
 * SettingType beside it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Setting", Schema = "App")]
    public partial class Setting
    {
        public byte SettingType { get; set; }

        [Key]
        [StringLength(50)]
        public string GroupKey { get; set; }
        [Key]
        [StringLength(100)]
        public string SettingKey { get; set; }
        [Required]
        public string SettingValue { get; set; }
    }
}
