/*
 * Entity Framework Core entity for one recording row, keyed by a RecordId that the caller must
 * set, up to 100 characters long. Most descriptive columns are nullable, while the StateStatus
 * properties and boolean flags are non-nullable, so every row stores a value for them.
 * VelvidorBbbDomainProfile maps it to RecordView and RecordEdit, exposing Version as BbbVersion
 * and parsing Metadata.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
namespace Velvidor.Bbb;

/// <summary>
/// Lives in the "velvidor" schema; the index on MeetingId speeds lookups of all recordings for one
/// meeting.
/// </summary>
[Table("Record", Schema = "velvidor")]
[Index(nameof(MeetingId), Name = "IDX_Record_MeetingId")]
public class Record
{
    [Key]
    [StringLength(100)]
    public string RecordId { get; set; } = null!;

    [StringLength(100)]
    public string? MeetingId { get; set; }

    public string? ExtId { get; set; }

    public string? Name { get; set; }

    public bool? IsBreakout { get; set; }

    public long? CreatedTime { get; set; }

    public int? DurationInSeconds { get; set; }

    public DateTime? EndedAt { get; set; }

    [StringLength(200)]
    public string? EndedReasonCode { get; set; }

    [StringLength(50)]
    public string? EndedBy { get; set; }

    public DateTime? CreatedAt { get; set; }

    /// <summary>
    /// Stored as a PostgreSQL character varying array, so each log entry is its own element rather
    /// than part of one joined string.
    /// </summary>
    [Column("Logs", TypeName = "character varying[]")]
    public List<string>? Logs { get; set; }

    public RecordState State { get; set; }
    public StateStatus Status { get; set; }
    public StateStatus Ended { get; set; }
    public StateStatus Recorded { get; set; }
    public StateStatus Archived { get; set; }
    public StateStatus Sanity { get; set; }
    public StateStatus Processed { get; set; }
    public StateStatus Published { get; set; }

    public bool StateChanged { get; set; }
    public bool EventsChecked { get; set; }
    public bool EventsExist { get; set; }
    public bool EventsCopy { get; set; }
    public bool MetaCheck { get; set; }
    public bool LogsCopy { get; set; }

    public string? Message { get; set; }
    public string? Path { get; set; }

    public string? Version { get; set; }
    public int ParticipantCount { get; set; }

    public DateTime? StartDate { get; set; }

    public DateTime? EndDate { get; set; }

    /// <summary>
    /// Expected to be a JSON object whose values are all strings, because the RecordView mapping
    /// deserializes it into Dictionary&lt;string, string&gt; and throws on malformed JSON or
    /// non-string values.
    /// </summary>
    public string? Metadata { get; set; }

    public bool RawDeleted { get; set; }

    public bool PublishedDeleted { get; set; }

    public bool Transfered { get; set; }

    public string? TransferedUrl { get; set; }

    public DateTime? TransferDate { get; set; }

    /// <summary>
    /// NotMapped keeps this out of the database, so it is never saved or loaded and starts empty on
    /// every new instance.
    /// </summary>
    [NotMapped]
    public Dictionary<string, string> Data { get; set; } = [];
}
