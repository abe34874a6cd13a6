/*
 * Maps chat_message, one row per message keyed by MessageId, with sender details, edit and
 * deletion times, and an optional reply link to another row of the same table. Each message owns
 * its ChatMessageHistory versions and its ChatMessageReaction rows. The self-reference pairs
 * ReplyToMessage with InverseReplyToMessage, so EF treats both sides as a single relationship.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Bbb;

[Table("chat_message")]
[Index("ChatId", "MeetingId", Name = "idx_chat_message_chatId")]
public partial class ChatMessage
{
    [Key]
    [Column("messageId")]
    [StringLength(100)]
    public string MessageId { get; set; } = null!;

    /// <summary>
    /// Stored alongside MeetingId, but no navigation to Chat is declared here. The (ChatId,
    /// MeetingId) index serves fetching the messages of one chat.
    /// </summary>
    [Column("chatId")]
    [StringLength(100)]
    public string ChatId { get; set; } = null!;

    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Column("correlationId")]
    [StringLength(100)]
    public string? CorrelationId { get; set; }

    [Column("messageSequence")]
    public int? MessageSequence { get; set; }

    [Column("chatEmphasizedText")]
    public bool? ChatEmphasizedText { get; set; }

    [Column("message")]
    public string Message { get; set; } = null!;

    [Column("messageType")]
    [StringLength(50)]
    public string? MessageType { get; set; }

    /// <summary>
    /// Nullable, so a reply target is optional. When set, it must be the MessageId of another
    /// chat_message row, and that target then lists this message in InverseReplyToMessage.
    /// </summary>
    [Column("replyToMessageId")]
    [StringLength(100)]
    public string? ReplyToMessageId { get; set; }

    [Column("messageMetadata")]
    public string? MessageMetadata { get; set; }

    [Column("senderId")]
    [StringLength(100)]
    public string SenderId { get; set; } = null!;

    [Column("senderName")]
    [StringLength(255)]
    public string SenderName { get; set; } = null!;

    [Column("senderRole")]
    [StringLength(20)]
    public string SenderRole { get; set; } = null!;

    /// <summary>
    /// Not nullable, unlike the other timestamps. A message whose time is never set carries
    /// default(DateTime) rather than null.
    /// </summary>
    [Column("createdAt")]
    public DateTime CreatedAt { get; set; }

    [Column("editedAt")]
    public DateTime? EditedAt { get; set; }

    [Column("deletedByUserId")]
    [StringLength(100)]
    public string? DeletedByUserId { get; set; }

    [Column("deletedAt")]
    public DateTime? DeletedAt { get; set; }

    [InverseProperty("MessageNavigation")]
    public virtual ICollection<ChatMessageHistory> ChatMessageHistory { get; set; } = new List<ChatMessageHistory>();

    [InverseProperty("Message")]
    public virtual ICollection<ChatMessageReaction> ChatMessageReaction { get; set; } = new List<ChatMessageReaction>();

    [InverseProperty("ReplyToMessage")]
    public virtual ICollection<ChatMessage> InverseReplyToMessage { get; set; } = new List<ChatMessage>();

    [ForeignKey("ReplyToMessageId")]
    [InverseProperty("InverseReplyToMessage")]
    public virtual ChatMessage? ReplyToMessage { get; set; }
}
