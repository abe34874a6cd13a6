/*
 * Keeps a per-user profile row keyed by UserId, which is also its foreign key to User, so each
 * user has at most one profile. Its columns repeat fields also held on User, and these classes
 * copy no values between the two. Faculty, Department and Unit are optional links through nullable
 * ids.
 */
using System;

namespace Velvidor.Data
{
    [System.ComponentModel.DataAnnotations.Schema.Table("UserProfile", Schema = "Us")]
    public class UserProfile
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int UserId { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string IdentityNo { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string StudentNo { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string PhotoUrl { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public Nullable<DateTime> BirthDate { get; set; }
        public int Gender { get; set; }
        public int? FacultyId { get; set; }
        public int? DepartmentId { get; set; }
        public int? UnitId { get; set; }
        /// <summary>
        /// Typed bool?, but Required maps it to a non-nullable column, so saving a null fails.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public Nullable<bool> UnitsAll { get; set; }
        public int RolesCount { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "datetime")]
        public Nullable<DateTime> LoginLast { get; set; }
        public bool LoginOnline { get; set; }
        public int Status { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public string Email2 { get; set; }

        /// <summary>
        /// InverseProperty names UserProfile on Department, Faculty and Unit. This keeps these
        /// links apart from the User collections those types hold for the matching columns on User
        /// itself.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("DepartmentId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserProfile")]
        public virtual Department Department { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("FacultyId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserProfile")]
        public virtual Faculty Faculty { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UnitId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserProfile")]
        public virtual Unit Unit { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UserId")]
        [System.ComponentModel.DataAnnotations.Schema.InverseProperty("UserProfile")]
        public virtual User User { get; set; }
    }
}
