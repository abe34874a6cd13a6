/*
 * Records one client connection made through middleware, keyed by its own integer id. It is tied
 * to a session only by the session token column, with no navigation to User, so queries must join
 * on SessionToken themselves. One index covers SessionToken alone and another adds ClosedAt.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("user_graphqlConnection")]
[Index("SessionToken", Name = "idx_user_graphqlConnectionSessionToken")]
[Index("SessionToken", "ClosedAt", Name = "idx_user_graphqlConnection_sessionToken_closedAt")]
public partial class UserGraphqlConnection
{
    /// <summary>
    /// By EF Core convention a single int key is generated by the database on insert, so new rows
    /// leave it at its default of 0.
    /// </summary>
    [Key]
    [Column("graphqlConnectionId")]
    public int GraphqlConnectionId { get; set; }

    [Column("sessionToken")]
    [StringLength(16)]
    public string? SessionToken { get; set; }

    [Column("clientSessionUUID")]
    [StringLength(36)]
    public string? ClientSessionUuid { get; set; }

    [Column("clientType")]
    [StringLength(50)]
    public string? ClientType { get; set; }

    [Column("clientIsMobile")]
    public bool? ClientIsMobile { get; set; }

    [Column("middlewareUID")]
    [StringLength(36)]
    public string? MiddlewareUid { get; set; }

    [Column("middlewareConnectionId")]
    [StringLength(12)]
    public string? MiddlewareConnectionId { get; set; }

    [Column("establishedAt")]
    public DateTime? EstablishedAt { get; set; }

    [Column("closedAt")]
    public DateTime? ClosedAt { get; set; }
}
