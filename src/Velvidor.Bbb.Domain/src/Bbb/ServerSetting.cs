/*
 * Entity Framework Core key-value entity: each SettingKey, up to 100 characters long, is the
 * primary key for one required, unbounded SettingValue.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
namespace Velvidor.Bbb;

[Table("ServerSetting", Schema = "velvidor")]
public class ServerSetting
{
    [Required, Key, StringLength(100)]
    public string SettingKey { get; set; } = null!;
    [Required]
    public string SettingValue { get; set; } = null!;
}
