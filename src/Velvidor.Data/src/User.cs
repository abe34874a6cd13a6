/*
 * Maps one user account to the User table in the Us schema through Entity Framework Core
 * attributes. Each row holds login, lockout, personal and audit columns. Scalar keys such as
 * CompanyId, RoleId, FacultyId, DepartmentId and UnitId pair with reference navigations. Every
 * related table that points back at a user appears as a collection navigation. The constructor
 * fills every collection with an empty set, so a new user can gain related rows before its first
 * save, and InverseProperty on both ends tells EF Core which navigations form one relationship.
 */
using System;
using System.Collections.Generic;

namespace Velvidor.Data
{
    /// <summary>
    /// Table and schema names are fixed here, so renaming the class does not move the data to
    /// another table.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("User", Schema = "Us")]
    [Microsoft.EntityFrameworkCore.Index(new string[] { "NormalizedEmail" }, Name = "IX_NormalizedEmail")]
    [Microsoft.EntityFrameworkCore.Index(new string[] { "NormalizedUserName" }, Name = "IX_NormalizedUserName")]
    [Microsoft.EntityFrameworkCore.Index(new string[] { "Email" }, Name = "UQ__User__Email", IsUnique = true)]
    [Microsoft.EntityFrameworkCore.Index(new string[] { "UserName" }, Name = "UQ__User__UserName", IsUnique = true)]
    public class User
    {
        // Sets each of the 29 collection navigations to an empty HashSet, so code can call Add on
        // a fresh User without a null check. When EF Core loads or tracks a user, it fills these
        // same sets.
        public User()
        {
            this.Announce = new System.Collections.Generic.HashSet<Announce>();
            this.AnnounceRead = new System.Collections.Generic.HashSet<AnnounceRead>();
            this.AssignmentEnrollment = new System.Collections.Generic.HashSet<AssignmentEnrollment>();
            this.AssignmentSession = new System.Collections.Generic.HashSet<AssignmentSession>();
            this.ContentEnrollment = new System.Collections.Generic.HashSet<ContentEnrollment>();
            this.ContentFile = new System.Collections.Generic.HashSet<ContentFile>();
            this.ContentSession = new System.Collections.Generic.HashSet<ContentSession>();
            this.Department = new System.Collections.Generic.HashSet<Department>();
            this.Enrollment = new System.Collections.Generic.HashSet<Enrollment>();
            this.ExamEnrollment = new System.Collections.Generic.HashSet<ExamEnrollment>();
            this.Faculty = new System.Collections.Generic.HashSet<Faculty>();
            this.GroupTeacher = new System.Collections.Generic.HashSet<GroupTeacher>();
            this.Login = new System.Collections.Generic.HashSet<Login>();
            this.Question = new System.Collections.Generic.HashSet<Question>();
            this.QuestionAnswer = new System.Collections.Generic.HashSet<QuestionAnswer>();
            this.TicketManager = new System.Collections.Generic.HashSet<Ticket>();
            this.TicketMessage = new System.Collections.Generic.HashSet<TicketMessage>();
            this.TicketUser = new System.Collections.Generic.HashSet<Ticket>();
            this.UnitManager = new System.Collections.Generic.HashSet<UnitManager>();
            this.UserClaims = new System.Collections.Generic.HashSet<UserClaims>();
            this.UserDevice = new System.Collections.Generic.HashSet<UserDevice>();
            this.UserLogins = new System.Collections.Generic.HashSet<UserLogins>();
            this.UserRoles = new System.Collections.Generic.HashSet<UserRoles>();
            this.UserSearch = new System.Collections.Generic.HashSet<UserSearch>();
            this.UserSimulate = new System.Collections.Generic.HashSet<UserSimulate>();
            this.UserTokens = new System.Collections.Generic.HashSet<UserTokens>();
            this.VClassEnrollment = new System.Collections.Generic.HashSet<VClassEnrollment>();
            this.VClassParticipant = new System.Collections.Generic.HashSet<VClassParticipant>();
            this.VClassUserStats = new System.Collections.Generic.HashSet<VClassUserStats>();
        }

        // A plain int key is treated by EF Core as database-generated by convention, so Id stays 0
        // on a new instance until it is saved.
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }
        public System.Guid UserKey { get; set; }
        // Required and capped at 256 characters; the unique index above applies to this raw value.
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string UserName { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string UName { get; set; }
        // Non-nullable, so every user must point at one existing Role row. The UserRoles
        // collection is a separate many-row link, and this class does not keep it in step with
        // RoleId.
        public int RoleId { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string Email { get; set; }
        public bool EmailConfirmed { get; set; }
        public string PasswordHash { get; set; }
        public string SecurityStamp { get; set; }
        public string PhoneNumber { get; set; }
        public bool PhoneNumberConfirmed { get; set; }
        public bool TwoFactorEnabled { get; set; }
        // There are two lockout columns: this datetime one without an offset, and the
        // DateTimeOffset LockoutEnd further down. Nothing here converts one into the other, so
        // setting one leaves the other unchanged.
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public Nullable<DateTime> LockoutEndDateUtc { get; set; }
        public bool LockoutEnabled { get; set; }
        public int AccessFailedCount { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string Name { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string Surname { get; set; }
        // IdentityNo, StudentNo, PhotoUrl, BirthDate and Gender also exist on UserProfile. So do
        // FacultyId, DepartmentId, UnitId, UnitsAll, RolesCount, LoginLast, LoginOnline, Status
        // and Email2 below. The two are separate rows, and these classes copy no value from one to
        // the other.
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string IdentityNo { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string StudentNo { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string PhotoUrl { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public Nullable<DateTime> BirthDate { get; set; }
        public int CompanyId { get; set; }
        public int Gender { get; set; }
        // Typed bool?, but Required maps it to a non-nullable column, so a null is rejected when
        // the row is saved; UnitsAll below follows the same rule.
        [System.ComponentModel.DataAnnotations.Required]
        public Nullable<bool> Enable { get; set; }
        public bool Deleted { get; set; }
        public int Status { get; set; }
        public int CUId { get; set; }

        // CDate and UDate are non-nullable, so an unassigned instance carries DateTime.MinValue
        // into the datetime column.
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public System.DateTime CDate { get; set; }
        // CUName and UUName are both required strings of up to 256 characters, so both must be
        // filled before a user row can be saved.
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string CUName { get; set; }
        public int UUId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public System.DateTime UDate { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string UUName { get; set; }
        // A stored column that this class does not derive from UserRoles, so it changes only when
        // code writes it.
        public int RolesCount { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public Nullable<DateTime> LoginLast { get; set; }
        public bool LoginOnline { get; set; }
        public int? SyncId { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string Email2 { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string ImportKey { get; set; }
        public int? FacultyId { get; set; }
        public int? DepartmentId { get; set; }
        public int? UnitId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public Nullable<bool> UnitsAll { get; set; }
        public int? ImportId { get; set; }
        public int UserType { get; set; }
        public string ConcurrencyStamp { get; set; }
        public DateTimeOffset? LockoutEnd { get; set; }
        public int CustomerId { get; set; }
        public bool ControlUser { get; set; }
        public int? TeacherScore { get; set; }
        public int? StudentScore { get; set; }
        // NormalizedUserName and NormalizedEmail are optional and are not filled by this class.
        // Lookups through their indexes find a user only after some code stores the normalized
        // value.
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string NormalizedUserName { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string NormalizedEmail { get; set; }

        // CompanyId is a non-nullable int, so this relationship is required and each user needs an
        // existing Company row.
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("CompanyId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual Company Company { get; set; }
        // Follows the nullable DepartmentId, so a user may have no department. The Department
        // collection further down is a different relationship, listing departments whose Manager
        // is this user.
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("DepartmentId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual Department DepartmentNavigation { get; set; }
        // Optional through FacultyId. This is separate from the Faculty collection, which lists
        // faculties this user manages.
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("FacultyId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual Faculty FacultyNavigation { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("RoleId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual Role Role { get; set; }
        // Optional through the nullable UnitId.
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UnitId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual Unit Unit { get; set; }
        // UserPermissions and UserProfile each use UserId as both primary key and foreign key.
        // Each user therefore has at most one of each, with User as the principal side.
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual UserPermissions UserPermissions { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual UserProfile UserProfile { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual UserStats UserStats { get; set; }
        // Each collection from here down is the many side of a relationship whose dependent names
        // its navigation User, except those marked Manager. InverseProperty pairs them, so EF Core
        // does not have to guess when one type has two links to User.
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<Announce> Announce { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<AnnounceRead> AnnounceRead { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<AssignmentEnrollment> AssignmentEnrollment { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<AssignmentSession> AssignmentSession { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<ContentEnrollment> ContentEnrollment { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<ContentFile> ContentFile { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<ContentSession> ContentSession { get; set; }
        // Departments whose Manager navigation points at this user, not the user's own department.
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("Manager")]
        public virtual System.Collections.Generic.ICollection<Department> Department { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<Enrollment> Enrollment { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<ExamEnrollment> ExamEnrollment { get; set; }
        // Faculties whose Manager is this user.
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("Manager")]
        public virtual System.Collections.Generic.ICollection<Faculty> Faculty { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<GroupTeacher> GroupTeacher { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<Login> Login { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<Question> Question { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<QuestionAnswer> QuestionAnswer { get; set; }
        // Tickets whose Manager is this user; TicketUser below holds tickets whose User is this
        // user. Without these InverseProperty names, EF Core could not tell the two Ticket
        // relationships apart.
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("Manager")]
        public virtual System.Collections.Generic.ICollection<Ticket> TicketManager { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<TicketMessage> TicketMessage { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<Ticket> TicketUser { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<UnitManager> UnitManager { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<UserClaims> UserClaims { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<UserDevice> UserDevice { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<UserLogins> UserLogins { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<UserRoles> UserRoles { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<UserSearch> UserSearch { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<UserSimulate> UserSimulate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<UserTokens> UserTokens { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<VClassEnrollment> VClassEnrollment { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<VClassParticipant> VClassParticipant { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("User")]
        public virtual System.Collections.Generic.ICollection<VClassUserStats> VClassUserStats { get; set; }
    }
}
