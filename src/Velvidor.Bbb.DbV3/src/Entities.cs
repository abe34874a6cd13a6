/*
 * Maps PostgreSQL tables for meeting plugins, plugin data channel entries, polls and presentations
 * to Entity Framework Core entity classes using data annotations. Each class is one table.
 * Attributes set the table and column names, string length limits, single or composite primary
 * keys, secondary indexes, and jsonb or array column types. Navigation properties join the tables:
 * polls hold options, presentations hold pages, and pages hold annotations, annotation history,
 * cursors and writers. Several rows also point at a Meeting, or at a User found through a meeting
 * id plus user id pair. The classes carry no logic of their own, so all reading and writing goes
 * through EF Core.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

/// <summary>
/// Composite key (MeetingId, Name) allows many plugins per meeting but each name only once per
/// meeting. The argument order here sets the key column order, which the [Key] markers alone do
/// not.
/// </summary>
[PrimaryKey("MeetingId", "Name")]
[Table("plugin")]
public class Plugin
{
    /// <summary>
    /// The non-nullable string makes the column required. "= null!" only silences the compiler
    /// warning, and EF Core fills the value when rows are materialized.
    /// </summary>
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("name")]
    [StringLength(100)]
    public string Name { get; set; } = null!;

    [Column("javascriptEntrypointUrl")]
    [StringLength(500)]
    public string? JavascriptEntrypointUrl { get; set; }

    /// <summary>
    /// Both entrypoint columns are nullable, so a plugin row may exist with neither one set.
    /// </summary>
    [Column("javascriptEntrypointIntegrity")]
    [StringLength(500)]
    public string? JavascriptEntrypointIntegrity { get; set; }

    /// <summary>
    /// Required navigation through MeetingId. InverseProperty pairs it with Meeting's member named
    /// Plugin, so EF Core builds one relationship rather than two.
    /// </summary>
    [ForeignKey("MeetingId")]
    [InverseProperty("Plugin")]
    public virtual Meeting Meeting { get; set; } = null!;
}

/// <summary>
/// Five-column key: the same EntryId may repeat under a different sub-channel, channel, plugin or
/// meeting, but not under all five values at once.
/// </summary>
[PrimaryKey("MeetingId", "PluginName", "ChannelName", "EntryId", "SubChannelName")]
[Table("pluginDataChannelEntry")]
[Index("PluginName", "MeetingId", "ChannelName", "SubChannelName", Name = "idx_pluginDataChannelEntry_pk_reverse")]
[Index("ChannelName", "PluginName", "MeetingId", "SubChannelName", Name = "idx_pluginDataChannelEntry_pk_reverse_b")]
[Index("SubChannelName", "ChannelName", "PluginName", "MeetingId", Name = "idx_pluginDataChannelEntry_pk_reverse_c")]
public class PluginDataChannelEntry
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("pluginName")]
    [StringLength(255)]
    public string PluginName { get; set; } = null!;

    [Key]
    [Column("channelName")]
    [StringLength(255)]
    public string ChannelName { get; set; } = null!;

    [Key]
    [Column("entryId")]
    [StringLength(50)]
    public string EntryId { get; set; } = null!;

    [Key]
    [Column("subChannelName")]
    [StringLength(255)]
    public string SubChannelName { get; set; } = null!;

    /// <summary>
    /// PostgreSQL parses jsonb on write, so text stored here must be valid JSON or the insert
    /// fails. In C# the value stays an unparsed string.
    /// </summary>
    [Column("payloadJson", TypeName = "jsonb")]
    public string? PayloadJson { get; set; }

    [Column("createdBy")]
    [StringLength(50)]
    public string? CreatedBy { get; set; }

    /// <summary>
    /// A List&lt;string&gt; mapped to a PostgreSQL varchar array. A null list and an empty list are
    /// stored as different values.
    /// </summary>
    [Column("toRoles", TypeName = "character varying[]")]
    public List<string>? ToRoles { get; set; }

    [Column("toUserIds", TypeName = "character varying[]")]
    public List<string>? ToUserIds { get; set; }

    [Column("createdAt")]
    public DateTime? CreatedAt { get; set; }

    [Column("deletedAt")]
    public DateTime? DeletedAt { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("PluginDataChannelEntry")]
    public virtual Meeting Meeting { get; set; } = null!;

    /// <summary>
    /// Two FK columns, matched against User's two-part key. MeetingId is shared with the Meeting
    /// relationship, so the creator is looked up under the entry's own meeting value. CreatedBy is
    /// nullable, which makes the relationship optional: a null CreatedBy gives a null User.
    /// </summary>
    [ForeignKey("MeetingId, CreatedBy")]
    [InverseProperty("PluginDataChannelEntry")]
    public virtual User? User { get; set; }
}

/// <summary>
/// Both indexes lead with MeetingId. The second also serves owner lookups within one meeting.
/// </summary>
[Index("MeetingId", Name = "idx_poll_meetingId")]
[Index("MeetingId", "OwnerId", Name = "idx_poll_ownerId")]
[Table("poll")]
public class Poll
{
    [Key]
    [Column("pollId")]
    [StringLength(100)]
    public string PollId { get; set; } = null!;

    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Column("ownerId")]
    [StringLength(100)]
    public string? OwnerId { get; set; }

    [Column("questionText")]
    public string? QuestionText { get; set; }

    [Column("type")]
    [StringLength(30)]
    public string? Type { get; set; }

    /// <summary>
    /// Nullable flags have three states, so null is not the same as false when filtering.
    /// </summary>
    [Column("secret")]
    public bool? Secret { get; set; }

    [Column("multipleResponses")]
    public bool? MultipleResponses { get; set; }

    [Column("ended")]
    public bool? Ended { get; set; }

    [Column("published")]
    public bool? Published { get; set; }

    [Column("publishedAt")]
    public DateTime? PublishedAt { get; set; }

    /// <summary>
    /// This is the only non-nullable DateTime in this file. The column is required, and an unset
    /// property holds DateTime's default value.
    /// </summary>
    [Column("createdAt")]
    public DateTime CreatedAt { get; set; }

    [ForeignKey("MeetingId, OwnerId")]
    [InverseProperty("Poll")]
    public virtual User? User { get; set; }

    /// <summary>
    /// Starts as an empty list, so a new Poll never exposes a null collection. Its other side is
    /// PollOption.Poll.
    /// </summary>
    [InverseProperty("Poll")]
    public virtual ICollection<PollOption> PollOption { get; set; } = new List<PollOption>();
}

/// <summary>
/// Key (PollId, OptionId): option numbers only need to be unique within one poll, so (p1, 0) and
/// (p2, 0) can both exist.
/// </summary>
[PrimaryKey("PollId", "OptionId")]
[Table("poll_option")]
[Index("PollId", Name = "idx_poll_option_pollId")]
public class PollOption
{
    [Key]
    [Column("pollId")]
    [StringLength(100)]
    public string PollId { get; set; } = null!;

    /// <summary>
    /// By EF Core convention, a property in a composite key is not store-generated, so callers
    /// supply OptionId.
    /// </summary>
    [Key]
    [Column("optionId")]
    public int OptionId { get; set; }

    [Column("optionDesc")]
    public string? OptionDesc { get; set; }

    [ForeignKey("PollId")]
    [InverseProperty("PollOption")]
    public virtual Poll Poll { get; set; } = null!;
}

/// <summary>
/// Keyless, so EF Core reads these rows without tracking them, and SaveChanges cannot insert,
/// update or delete them. The indexes cover lookups by poll, by poll plus user, and by user in both
/// column orders.
/// </summary>
[Keyless]
[Table("poll_response")]
[Index("PollId", Name = "idx_poll_response_pollId")]
[Index("PollId", "MeetingId", "UserId", Name = "idx_poll_response_pollId_userId")]
[Index("MeetingId", "UserId", Name = "idx_poll_response_userId")]
[Index("UserId", "MeetingId", Name = "idx_poll_response_userId_reverse")]
public class PollResponse
{
    [Column("pollId")]
    [StringLength(100)]
    public string? PollId { get; set; }

    [Column("optionId")]
    public int? OptionId { get; set; }

    [Column("meetingId")]
    [StringLength(100)]
    public string? MeetingId { get; set; }

    [Column("userId")]
    [StringLength(100)]
    public string? UserId { get; set; }

    /// <summary>
    /// Both FK parts are nullable. A response reaches a PollOption only when PollId and OptionId
    /// are both set and match that option's key. No inverse is declared, so PollOption has no
    /// response collection in this mapping.
    /// </summary>
    [ForeignKey("PollId, OptionId")]
    public virtual PollOption? PollOption { get; set; }

    /// <summary>
    /// The user is again matched by the (MeetingId, UserId) pair. UserId is nullable, so this
    /// navigation may be null.
    /// </summary>
    [ForeignKey("MeetingId, UserId")]
    public virtual User? User { get; set; }
}

/// <summary>
/// PageId is the only key tied to a navigation. MeetingId and UserId are plain columns here.
/// </summary>
[Table("pres_annotation")]
[Index("PageId", Name = "idx_pres_annotation_history_pageId")]
[Index("PageId", Name = "idx_pres_annotation_pageId")]
[Index("PageId", "LastUpdatedAt", Name = "idx_pres_annotation_updatedAt")]
[Index("UserId", "MeetingId", Name = "idx_pres_annotation_user_meeting")]
public class PresAnnotation
{
    [Key]
    [Column("annotationId")]
    [StringLength(100)]
    public string AnnotationId { get; set; } = null!;

    [Column("pageId")]
    [StringLength(100)]
    public string PageId { get; set; } = null!;

    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    /// <summary>
    /// No TypeName is given here, unlike the jsonb mapping of PresAnnotationHistory.AnnotationInfo.
    /// </summary>
    [Column("annotationInfo")]
    public string? AnnotationInfo { get; set; }

    [Column("lastUpdatedAt")]
    public DateTime? LastUpdatedAt { get; set; }

    [ForeignKey("PageId")]
    [InverseProperty("PresAnnotation")]
    public virtual PresPage Page { get; set; } = null!;
}

[Table("pres_annotation_history")]
[Index("PageId", "UpdatedAt", Name = "idx_pres_annotation_history_updatedAt")]
[Index("UserId", "MeetingId", Name = "idx_pres_annotation_history_user_meeting")]
public class PresAnnotationHistory
{
    /// <summary>
    /// By EF Core convention, a single int key is generated on insert. New history rows can leave
    /// it at 0 and receive the next value.
    /// </summary>
    [Key]
    [Column("sequence")]
    public int Sequence { get; set; }

    /// <summary>
    /// No foreign key is declared for AnnotationId, so a history row links to its page but not to a
    /// PresAnnotation row.
    /// </summary>
    [Column("annotationId")]
    [StringLength(100)]
    public string AnnotationId { get; set; } = null!;

    [Column("pageId")]
    [StringLength(100)]
    public string PageId { get; set; } = null!;

    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Column("userId")]
    [StringLength(50)]
    public string? UserId { get; set; }

    [Column("annotationInfo", TypeName = "jsonb")]
    public string? AnnotationInfo { get; set; }

    [Column("updatedAt")]
    public DateTime? UpdatedAt { get; set; }

    [ForeignKey("PageId")]
    [InverseProperty("PresAnnotationHistory")]
    public virtual PresPage Page { get; set; } = null!;
}

[Index("PresentationId", Name = "idx_pres_page_presentationId")]
[Table("pres_page")]
public class PresPage
{
    /// <summary>
    /// Four child tables reference this key: annotations, annotation history, cursors and writers.
    /// </summary>
    [Key]
    [Column("pageId")]
    [StringLength(100)]
    public string PageId { get; set; } = null!;

    [Column("presentationId")]
    [StringLength(100)]
    public string PresentationId { get; set; } = null!;

    [Column("num")]
    public int? Num { get; set; }

    [Column("urlsJson", TypeName = "jsonb")]
    public string? UrlsJson { get; set; }

    [Column("content")]
    public string? Content { get; set; }

    [Column("slideRevealed")]
    public bool? SlideRevealed { get; set; }

    [Column("current")]
    public bool? Current { get; set; }

    /// <summary>
    /// These geometry values map to numeric columns through decimal. No precision or scale is set
    /// in this mapping.
    /// </summary>
    [Column("xOffset")]
    public decimal? XOffset { get; set; }

    [Column("yOffset")]
    public decimal? YOffset { get; set; }

    [Column("widthRatio")]
    public decimal? WidthRatio { get; set; }

    [Column("heightRatio")]
    public decimal? HeightRatio { get; set; }

    [Column("width")]
    public decimal? Width { get; set; }

    [Column("height")]
    public decimal? Height { get; set; }

    [Column("viewBoxWidth")]
    public decimal? ViewBoxWidth { get; set; }

    [Column("viewBoxHeight")]
    public decimal? ViewBoxHeight { get; set; }

    [Column("maxImageWidth")]
    public int? MaxImageWidth { get; set; }

    [Column("maxImageHeight")]
    public int? MaxImageHeight { get; set; }

    [Column("uploadCompleted")]
    public bool? UploadCompleted { get; set; }

    [Column("infiniteWhiteboard")]
    public bool? InfiniteWhiteboard { get; set; }

    [ForeignKey("PresentationId")]
    [InverseProperty("PresPage")]
    public virtual PresPresentation Presentation { get; set; } = null!;

    /// <summary>
    /// Each collection pairs with a navigation named Page on the child class. All start empty.
    /// </summary>
    [InverseProperty("Page")]
    public virtual ICollection<PresAnnotation> PresAnnotation { get; set; } = new List<PresAnnotation>();

    [InverseProperty("Page")]
    public virtual ICollection<PresAnnotationHistory> PresAnnotationHistory { get; set; } = new List<PresAnnotationHistory>();

    [InverseProperty("Page")]
    public virtual ICollection<PresPageCursor> PresPageCursor { get; set; } = new List<PresPageCursor>();

    [InverseProperty("Page")]
    public virtual ICollection<PresPageWriters> PresPageWriters { get; set; } = new List<PresPageWriters>();
}

/// <summary>
/// One cursor row per user per page. The two user indexes hold both column orders, so a lookup can
/// start from either one.
/// </summary>
[PrimaryKey("PageId", "MeetingId", "UserId")]
[Table("pres_page_cursor")]
[Index("PageId", "LastUpdatedAt", Name = "idx_pres_page_cursor_lastUpdatedAt")]
[Index("PageId", Name = "idx_pres_page_cursor_pageId")]
[Index("MeetingId", "UserId", Name = "idx_pres_page_cursor_userID")]
[Index("UserId", "MeetingId", Name = "idx_pres_page_cursor_userID_rev")]
public class PresPageCursor
{
    [Key]
    [Column("pageId")]
    [StringLength(100)]
    public string PageId { get; set; } = null!;

    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    [Column("xPercent")]
    public decimal? XPercent { get; set; }

    [Column("yPercent")]
    public decimal? YPercent { get; set; }

    [Column("lastUpdatedAt")]
    public DateTime? LastUpdatedAt { get; set; }

    [ForeignKey("PageId")]
    [InverseProperty("PresPageCursor")]
    public virtual PresPage Page { get; set; } = null!;

    /// <summary>
    /// Required, unlike the User navigations on Poll and PollResponse, because UserId here is
    /// non-nullable.
    /// </summary>
    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("PresPageCursor")]
    public virtual User User { get; set; } = null!;
}

/// <summary>
/// Same three-column key as the cursor table: a user appears at most once per page among writers.
/// </summary>
[PrimaryKey("PageId", "MeetingId", "UserId")]
[Table("pres_page_writers")]
[Index("MeetingId", "UserId", "PageId", Name = "idx_pres_page_writers_userID")]
[Index("UserId", "MeetingId", "PageId", Name = "idx_pres_page_writers_userID_rev")]
public class PresPageWriters
{
    [Key]
    [Column("pageId")]
    [StringLength(100)]
    public string PageId { get; set; } = null!;

    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    /// <summary>
    /// Stored as a 64-bit integer. This mapping gives it no unit.
    /// </summary>
    [Column("changedModeOn")]
    public long? ChangedModeOn { get; set; }

    [ForeignKey("PageId")]
    [InverseProperty("PresPageWriters")]
    public virtual PresPage Page { get; set; } = null!;

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("PresPageWriters")]
    public virtual User User { get; set; } = null!;
}

/// <summary>
/// The second index lets lookups of one uploader's presentations within a meeting use its two
/// leading columns.
/// </summary>
[Index("MeetingId", Name = "idx_pres_presentation_meetingId")]
[Index("MeetingId", "UploadUserId", Name = "idx_pres_presentation_meetingId_uploadUserId")]
[Table("pres_presentation")]
public class PresPresentation
{
    [Key]
    [Column("presentationId")]
    [StringLength(100)]
    public string PresentationId { get; set; } = null!;

    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Column("uploadUserId")]
    [StringLength(100)]
    public string? UploadUserId { get; set; }

    [Column("uploadTemporaryId")]
    [StringLength(100)]
    public string? UploadTemporaryId { get; set; }

    [Column("uploadToken")]
    [StringLength(100)]
    public string? UploadToken { get; set; }

    [Column("name")]
    [StringLength(500)]
    public string? Name { get; set; }

    [Column("filenameConverted")]
    [StringLength(500)]
    public string? FilenameConverted { get; set; }

    [Column("isDefault")]
    public bool? IsDefault { get; set; }

    [Column("current")]
    public bool? Current { get; set; }

    [Column("preloadNextPages")]
    public int? PreloadNextPages { get; set; }

    [Column("removable")]
    public bool? Removable { get; set; }

    [Column("downloadable")]
    public bool? Downloadable { get; set; }

    [Column("downloadFileExtension")]
    [StringLength(25)]
    public string? DownloadFileExtension { get; set; }

    [Column("downloadFileUri")]
    [StringLength(500)]
    public string? DownloadFileUri { get; set; }

    [Column("uploadInProgress")]
    public bool? UploadInProgress { get; set; }

    [Column("uploadCompleted")]
    public bool? UploadCompleted { get; set; }

    [Column("uploadErrorMsgKey")]
    [StringLength(100)]
    public string? UploadErrorMsgKey { get; set; }

    /// <summary>
    /// A jsonb column, so any error details set here must be valid JSON text.
    /// </summary>
    [Column("uploadErrorDetailsJson", TypeName = "jsonb")]
    public string? UploadErrorDetailsJson { get; set; }

    [Column("totalPages")]
    public int? TotalPages { get; set; }

    [Column("exportToChatStatus")]
    [StringLength(25)]
    public string? ExportToChatStatus { get; set; }

    [Column("exportToChatCurrentPage")]
    public int? ExportToChatCurrentPage { get; set; }

    [Column("exportToChatHasError")]
    public bool? ExportToChatHasError { get; set; }

    [Column("createdAt")]
    public DateTime? CreatedAt { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("PresPresentation")]
    public virtual Meeting Meeting { get; set; } = null!;

    /// <summary>
    /// Pairs with PresPage.Presentation. It starts empty, so pages can be added to a new
    /// presentation before it is saved.
    /// </summary>
    [InverseProperty("Presentation")]
    public virtual ICollection<PresPage> PresPage { get; set; } = new List<PresPage>();
}
