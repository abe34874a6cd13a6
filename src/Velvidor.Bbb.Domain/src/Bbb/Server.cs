/*
 * Entity Framework Core entity with one row per server, identified by a Guid Id. It holds Bbb
 * endpoint fields, operating system and process details, and machine capacity figures, and it
 * satisfies IEdit<Guid> by exposing Id as Key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Bbb;

[Table("Server", Schema = "velvidor")]
public class Server: IEdit<Guid>
{
    /// <summary>
    /// Read-only and expression-bodied, so EF Core maps no column for it, and it always equals Id.
    /// </summary>
    public Guid Key => Id;
    public string? EnvirementName { get; set; }

    [Required, Key]
    public Guid Id { get; set; }

    [StringLength(100)]
    public int? ServerId { get; set; }


    [StringLength(100), Required]
    public string ServerName { get; set; } = null!;


    public string? ApiPath { get; set; }
    public string? ApiVersion { get; set; }

    public string? BbbVersion { get; set; }
    public string? BbbHost { get; set; }
    public string? BbbIP { get; set; }
    public string? BbbPort { get; set; }

    public string? OSArchitecture { get; set; }
    public string? OSPlatform { get; set; }
    public string? OSDescription { get; set; }
    public string? OSVersion { get; set; }

    public string? ProcessArchitecture { get; set; }

    public double MemoryTotal { get; set; }

    public double StorageTotal { get; set; }
    public int ProcessorCount { get; set; }
    public string? MachineName { get; set; }

    public string? Framework { get; set; }
}
