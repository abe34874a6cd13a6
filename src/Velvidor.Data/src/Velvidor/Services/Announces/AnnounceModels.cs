/*
 * Declares the tenant-scoped announcement service contract and the plain models it exchanges. The
 * notify and public members come in threes, a Cache member, a Get or List member and a Clear
 * member, while List fills a caller-supplied AnnounceList and Read and ReadAll report their
 * outcome as a bool. AnnounceNotify and AnnounceList share the same Total-plus-Items shape. Both
 * carry AnnounceView rows, which flatten an announcement together with the names of its unit,
 * course, group and audit users and its AnnounceFileItem attachments.
 */
namespace Velvidor.Services.Announces
{
    /// <summary>The announcements a user sees, reads and is notified of.</summary>
    public interface IAnnounceService : ITenantService
    {
        AnnounceNotify NotifyCache();
        AnnounceNotify NotifyGet();
        bool NotifyClear();
        List<AnnounceView> PublicCache();
        List<AnnounceView> PublicList();
        bool PublicClear();
        /// <summary>
        /// Returns nothing: the results are written into the model that is passed in.
        /// </summary>
        void List(AnnounceList model);
        bool Read(int AnnounceId);
        bool ReadAll();
    }

    /// <summary>Who an announcement reaches: everyone, signed-in users, or the roles in TargetRoles.</summary>
    public enum AnnounceTargetType
    {
        /// <summary>
        /// Numbering starts at 1, so a TargetType of 0 matches no member.
        /// </summary>
        Public = 1,
        All = 2,
        Role = 3
    }

    /// <summary>The newest unread announcements and how many there are.</summary>
    public class AnnounceNotify
    {
        public int Total { get; set; }
        public List<AnnounceView> Items { get; set; }
    }

    /// <summary>The announcement page: every visible announcement, read or not.</summary>
    public class AnnounceList
    {
        public int Total { get; set; }
        public List<AnnounceView> Items { get; set; }
    }

    public class AnnounceFileItem
    {
        public int AnnounceId { get; set; }
        public string FileName { get; set; }
        public string FileUrl { get; set; }
    }

    public class AnnounceView
    {
        public int AnnounceId { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public bool Enable { get; set; }
        public bool Readed { get; set; }
        public bool IsNotify { get; set; }
        public bool Notify { get; set; }
        public bool ShowConfirm { get; set; }
        public bool ShowStartup { get; set; }
        public bool DateLimit { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        /// <summary>
        /// Kept as a plain int rather than AnnounceTargetType; compare it with the enum values cast
        /// to int.
        /// </summary>
        public int TargetType { get; set; }
        public string TargetRoles { get; set; }
        public int UserId { get; set; }
        public string User { get; set; }
        public int? UnitId { get; set; }
        public string UnitName { get; set; }
        public int? CourseId { get; set; }
        public string CourseName { get; set; }
        public int? GroupId { get; set; }
        public string GroupName { get; set; }
        public int FilesCount { get; set; }
        public List<AnnounceFileItem> Files { get; set; }
        /// <summary>
        /// CDate/CUId/CUName and UDate/UUId/UUName are parallel trios of a date, a user id and a
        /// user name.
        /// </summary>
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
        public DateTime UDate { get; set; }
        public int UUId { get; set; }
        public string UUName { get; set; }
    }
}
