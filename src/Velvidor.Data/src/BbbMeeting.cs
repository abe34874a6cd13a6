using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    /// <summary>
    /// Keyed by the string MeetingId, which EF Core does not generate. It must be supplied on
    /// insert and can be at most 255 characters.
    /// </summary>
    [Table("BbbMeeting", Schema = "Bbb")]
    [Index(nameof(MId), Name = "IX_BbbMeeting", IsUnique = true)]
    public class BbbMeeting
    {
        // Status codes the record worker uses. The callers write 3 (running), 4 (ended), 8 (published), 9 (archived) and
        // 10 (deleted); the session list holds the statuses below 4 (not yet ended, which Session/Ended moves to 4) and
        // the recordings list those above 3. So no recording, an ended meeting's outcome, is 7 (session-status list
        // 521: "Kayıt yok"), and a failed upload 5 (as VClass status 5 is a failed packing).
        public static class State { public const int Ended = 4, UploadError = 5, NotRecorded = 7, Uploaded = 8; }
        public int CompanyId { get; set; }
        /// <summary>
        /// Nullable, so a meeting can have no provider, while VClassId is required.
        /// </summary>
        public int? ProviderId { get; set; }
        public int VClassId { get; set; }
        public Guid VClassKey { get; set; }
        [Key]
        [StringLength(255)]
        public string MeetingId { get; set; }
        /// <summary>
        /// A unique index covers MId, so saving a second meeting with the same MId fails.
        /// </summary>
        public int MId { get; set; }
        public int Duration { get; set; }
        public int DurationRecord { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? EndDate { get; set; }
        [StringLength(4000)]
        public string Moderators { get; set; }
        public int UserCount { get; set; }
        public int AttemptCount { get; set; }
        public int FileCount { get; set; }
        public int ScreenCount { get; set; }
        public int MessageCount { get; set; }
        public int PollCount { get; set; }
        public bool Ready { get; set; }
        public int TransferCheck { get; set; }
        public bool Transfer { get; set; }
        [StringLength(500)]
        public string TransferUrl { get; set; }
        public int Status { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        /// <summary>
        /// Nullable here, so a meeting can be saved without a creator id or name.
        /// </summary>
        public int? CUId { get; set; }
        [StringLength(50)]
        public string CUName { get; set; }
        public bool Deleted { get; set; }
        public int? DUId { get; set; }
        [StringLength(100)]
        public string DUName { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? DDate { get; set; }
        [StringLength(4000)]
        public string ArchivePath { get; set; }

        [ForeignKey(nameof(ProviderId))]
        [InverseProperty(nameof(VClassProvider.BbbMeeting))]
        public virtual VClassProvider Provider { get; set; }
        [ForeignKey(nameof(VClassId))]
        [InverseProperty(nameof(VClass.BbbMeeting))]
        public virtual VClass VClass { get; set; }
        /// <summary>
        /// These two navigations carry no attributes, so their foreign keys come from EF Core
        /// conventions or the model configuration.
        /// </summary>
        public virtual SessionAudit SessionAudit { get; set; }
        public virtual SessionStats SessionStats { get; set; }
    }
}
