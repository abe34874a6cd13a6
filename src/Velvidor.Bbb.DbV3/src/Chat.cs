/*
 * Maps the chat table, one row per chat within a meeting. The key (MeetingId, ChatId) lets the
 * same chat id recur in different meetings.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Bbb;

[Table("chat")]
[Index("MeetingId", Name = "idx_chat_meetingId")]
[Index("ChatId", "MeetingId", Name = "idx_chat_pk_reverse")]
[PrimaryKey("MeetingId", "ChatId")]
public partial class Chat
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    /// <summary>
    /// Second key column. The index idx_chat_pk_reverse starts with it, so lookups by chat id alone
    /// can use an index.
    /// </summary>
    [Key]
    [Column("chatId")]
    [StringLength(100)]
    public string ChatId { get; set; } = null!;

    [Column("access")]
    [StringLength(20)]
    public string Access { get; set; } = null!;

    [Column("createdBy")]
    [StringLength(25)]
    public string CreatedBy { get; set; } = null!;

    [ForeignKey("MeetingId")]
    [InverseProperty("Chat")]
    public virtual Meeting Meeting { get; set; } = null!;
}
