/*
 * Maps chat_message_history, which holds numbered versions of a chat message. The composite key
 * (MessageId, MessageVersionSequence) allows one row per message and version number.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Bbb;

[Table("chat_message_history")]
[Index("MessageId", "MessageVersionSequence", Name = "chat_message_history_seq_idx")]
[PrimaryKey("MessageId", "MessageVersionSequence")]
public partial class ChatMessageHistory
{
    [Key]
    [Column("messageId")]
    [StringLength(100)]
    public string MessageId { get; set; } = null!;

    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("messageVersionSequence")]
    public int MessageVersionSequence { get; set; }

    [Column("message")]
    public string Message { get; set; } = null!;

    [Column("senderId")]
    [StringLength(100)]
    public string SenderId { get; set; } = null!;

    [Column("createdAt")]
    public DateTime? CreatedAt { get; set; }

    [Column("movedToHistoryAt")]
    public DateTime? MovedToHistoryAt { get; set; }

    /// <summary>
    /// Points back at the ChatMessage whose MessageId this row shares. Because MessageId is part of
    /// the key it can never be null, so every row needs its message.
    /// </summary>
    [ForeignKey("MessageId")]
    [InverseProperty("ChatMessageHistory")]
    public virtual ChatMessage? MessageNavigation { get; set; } = null!;
}
