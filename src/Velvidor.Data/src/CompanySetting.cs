/*
 * Stores one setting value per company, group key and setting key, in App.CompanySetting.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("CompanySetting", Schema = "App")]
    [PrimaryKey(nameof(CompanyId), nameof(GroupKey), nameof(SettingKey))]
    public class CompanySetting
    {
        public int CompanyId { get; set; }
        public string GroupKey { get; set; }
        public string SettingKey { get; set; }
        public int SettingType { get; set; }
        public string SettingValue { get; set; }
        public virtual Company Company { get; set; }
    }
}
