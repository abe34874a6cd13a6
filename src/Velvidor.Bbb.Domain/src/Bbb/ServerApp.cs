/*
 * Entity Framework Core entity with one row per application name, holding a required version
 * string and optional free-form data.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Bbb;
[Table("ServerApp", Schema = "velvidor")]
public class ServerApp
{
    [Required, Key, StringLength(100)]
    public string AppName { get; set; } = null!;
    [Required, StringLength(100)]
    public string Version { get; set; } = null!;
    public string? Data { get; set; }
}
