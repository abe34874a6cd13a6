/*
 * Maps chat_user, which holds each user's state within a chat, such as when the user last saw it,
 * typing times and visibility. Rows are keyed by (MeetingId, ChatId, UserId).
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Bbb;

[Table("chat_user")]
[Index("UserId", "MeetingId", "ChatId", Name = "idx_chat_user_pk_reverse")]
[Index("ChatId", "MeetingId", "UserId", Name = "idx_chat_user_pk_reverse_b")]
[PrimaryKey("MeetingId", "ChatId", "UserId")]
public partial class ChatUser
{
    /// <summary>
    /// Listed first, but the key order comes from the PrimaryKey attribute, which puts MeetingId
    /// first. The two reverse indexes start with UserId and with ChatId, for lookups made without
    /// the meeting id.
    /// </summary>
    [Key]
    [Column("chatId")]
    [StringLength(100)]
    public string ChatId { get; set; } = null!;

    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    [Column("lastSeenAt")]
    public DateTime? LastSeenAt { get; set; }

    [Column("startedTypingAt")]
    public DateTime? StartedTypingAt { get; set; }

    [Column("lastTypingAt")]
    public DateTime? LastTypingAt { get; set; }

    [Column("visible")]
    public bool? Visible { get; set; }
}
