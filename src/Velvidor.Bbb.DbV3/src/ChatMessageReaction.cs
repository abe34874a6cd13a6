/*
 * Maps chat_message_reaction, one row per reaction. The key (MessageId, UserId, ReactionEmoji)
 * lets a user put several different emojis on a message, but each emoji only once.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Bbb;

[Table("chat_message_reaction")]
[Index("MeetingId", "MessageId", Name = "chat_message_reaction_meeting_message_idx")]
[Index("MessageId", "MeetingId", Name = "chat_message_reaction_meeting_message_idx_rev")]
[PrimaryKey("MessageId", "UserId", "ReactionEmoji")]
public partial class ChatMessageReaction
{
    /// <summary>
    /// Not part of the key, yet it feeds both indexes. Together with UserId, it also forms the
    /// composite foreign key to User.
    /// </summary>
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("messageId")]
    [StringLength(100)]
    public string MessageId { get; set; } = null!;

    [Key]
    [Column("userId")]
    [StringLength(100)]
    public string UserId { get; set; } = null!;

    [Key]
    [Column("reactionEmoji")]
    [StringLength(25)]
    public string ReactionEmoji { get; set; } = null!;

    [Column("reactionEmojiId")]
    [StringLength(50)]
    public string? ReactionEmojiId { get; set; }

    [Column("createdAt")]
    public DateTime? CreatedAt { get; set; }

    [ForeignKey("MessageId")]
    [InverseProperty("ChatMessageReaction")]
    public virtual ChatMessage? Message { get; set; }

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("ChatMessageReaction")]
    public virtual User User { get; set; } = null!;
}
