/*
 * Declares the identity module, display settings for claims, and the Entity Framework Core
 * entities for users, roles, claims, logins, login attempts, online state and profiles, all mapped
 * into the "Identity" schema. ClaimInfo holds the presentation rules for one claim type.
 * VelvidorClaimOptions keys those rules by claim type and turns a claim type and raw value into a
 * title, a visibility decision and display text, falling back to the raw input when a type is
 * unknown. The entities extend ASP.NET Core Identity base types with int keys and pair their
 * navigations through InverseProperty. Most of them also carry a nullable TenantId and creator or
 * modifier fields required by the audit interfaces they implement.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Velvidor.Auditing;
using Velvidor.Data;
using Velvidor.Security;


namespace Velvidor
{
    /// <summary>
    /// Names CynoLorecurity as a dependency through DependsOn, so that module is part of the graph
    /// this one relies on.
    /// </summary>
    [DependsOn(typeof(CynoLorecurity))]
    public class VelvidorIdentity : VelvidorModule
    {
        public override string Name => "Velvidor.Identity";

        /// <summary>
        /// Registers nothing; the module only contributes its name and its dependency.
        /// </summary>
        public override void Services(ServiceContext context)
        {
        }
    }
}

namespace Velvidor.Identity
{
    /// <summary>
    /// Presentation rules for a single claim type: its caption, whether and for which roles it is
    /// shown, how it is edited, and how raw values map to display text.
    /// </summary>
    public class ClaimInfo
    {
        public ClaimInfo()
        {
            // Both maps start empty rather than null, so ValueText can call ContainsKey without a
            // guard. VisibleRoles gets no such initializer and stays null unless set.
            Values = new Dictionary<string, string>();
            Colors = new Dictionary<string, string>();
        }


        public string Type { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Hidden by default; only entries that set this to true can pass IsVisibile.
        /// </summary>
        public bool Visible { get; set; } = false;

        public bool Editable { get; set; } = false;

        public string EditHolder { get; set; }

        public string EditTitle { get; set; }

        public string EditType { get; set; } = "TextBox";

        public HashSet<string> VisibleRoles { get; set; }

        public string Format { get; set; }

        /// <summary>
        /// Maps a raw claim value to the text shown for it, for example "1" to a label. Values with
        /// no entry are shown unchanged.
        /// </summary>
        public Dictionary<string, string> Values { get; set; }

        /// <summary>
        /// Keyed by the raw claim value, not by the mapped text, and fills the {1} slot of Format.
        /// </summary>
        public Dictionary<string, string> Colors { get; set; }

        /// <summary>
        /// Maps the value through Values first, then wraps it in Format when both the mapped text
        /// and Format pass the emptiness check. Example: Values {"1":"A"}, Colors {"1":"red"},
        /// Format "&lt;b class='{1}'&gt;{0}&lt;/b&gt;" turns "1" into "&lt;b
        /// class='red'&gt;A&lt;/b&gt;". A null value throws ArgumentNullException at ContainsKey,
        /// because Dictionary rejects null keys.
        /// </summary>
        public string ValueText(string value)
        {
            var result = value;

            if (Values.ContainsKey(value))
            {
                result = Values[value];
            }

            if (!result.IsNullOrEmpty() && !Format.IsNullOrEmpty())
            {
                // The colour lookup uses the original value, so a colour entry still applies after
                // Values has replaced the text.
                if (Colors.ContainsKey(value))
                {
                    result = string.Format(Format, result, Colors[value]);
                }
                else
                {
                    // Formats that reference {1} need a second argument, otherwise string.Format
                    // throws FormatException, so "default" is passed when no colour is mapped.
                    if (Format.Contains("{1}"))
                    {
                        result = string.Format(Format, result, "default");
                    }
                    else
                    {
                        result = string.Format(Format, result);
                    }
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Per-claim-type display settings, with lookups that fall back to the raw claim type or value
    /// when no entry exists.
    /// </summary>
    public class VelvidorClaimOptions
    {
        

        /// <summary>
        /// Default entries keyed by their own claim type. None of them sets Format, Values or
        /// VisibleRoles, so by default ValueText returns values unchanged and visible claims are
        /// shown to every role. Replacing this dictionary drops all defaults.
        /// </summary>
        public Dictionary<string, ClaimInfo> Claims { get; set; } = new Dictionary<string, ClaimInfo>()
        {
             { VelvidorClaimTypes.UserName, new ClaimInfo(){Type= VelvidorClaimTypes.UserName, Title="KullanıcıAdı"}},
             { VelvidorClaimTypes.GivenName, new ClaimInfo(){Type= VelvidorClaimTypes.GivenName, Title="Ad", Visible=true}},
             { VelvidorClaimTypes.FamilyName, new ClaimInfo(){Type= VelvidorClaimTypes.FamilyName, Title="Soyad", Visible=true}},
             { VelvidorClaimTypes.UserId, new ClaimInfo(){Type= VelvidorClaimTypes.UserId, Title="Id"}},
             { VelvidorClaimTypes.Role, new ClaimInfo(){Type= VelvidorClaimTypes.Role, Title="Rol"}},
             { VelvidorClaimTypes.Email, new ClaimInfo(){Type= VelvidorClaimTypes.Email, Title="Eposta"}},
             { VelvidorClaimTypes.EmailVerified, new ClaimInfo(){Type= VelvidorClaimTypes.EmailVerified, Title="Eposta Onaylandı"}},
             { VelvidorClaimTypes.PhoneNumber, new ClaimInfo(){Type= VelvidorClaimTypes.PhoneNumber, Title="Telefon Numarası"}},
             { VelvidorClaimTypes.PhoneNumberVerified, new ClaimInfo(){Type= VelvidorClaimTypes.PhoneNumberVerified, Title="Telefon Numarası Onaylandı"}},
             { VelvidorClaimTypes.Gender, new ClaimInfo(){Type= VelvidorClaimTypes.Gender, Title="Cinsiyet", Visible=true}},
             { VelvidorClaimTypes.LanguageId, new ClaimInfo(){Type= VelvidorClaimTypes.LanguageId, Title="DilKodu"}},
             { VelvidorClaimTypes.Picture, new ClaimInfo(){Type= VelvidorClaimTypes.Picture, Title="Fotoğraf"}},
             { VelvidorClaimTypes.DateOfBirth, new ClaimInfo(){Type= VelvidorClaimTypes.DateOfBirth, Title="Doğum Tarihi", Visible=true}},
             { VelvidorClaimTypes.TenantName, new ClaimInfo(){Type= VelvidorClaimTypes.TenantName, Title="Kurulum"}},
             { VelvidorClaimTypes.IdentityNumber, new ClaimInfo(){Type= VelvidorClaimTypes.IdentityNumber, Title="Kimlik Numarası", Visible=true}},
             { VelvidorClaimTypes.PassportNumber, new ClaimInfo(){Type= VelvidorClaimTypes.PassportNumber, Title="Pasaport Numarası", Visible=true}},
             { VelvidorClaimTypes.Country, new ClaimInfo(){Type= VelvidorClaimTypes.Country, Title="Ülke"}},
             { VelvidorClaimTypes.CountryName, new ClaimInfo(){Type= VelvidorClaimTypes.CountryName, Title="Ülke", Visible=true}},
             { VelvidorClaimTypes.TenantId, new ClaimInfo(){Type= VelvidorClaimTypes.TenantId, Title="KurulumKodu"}},
             { VelvidorClaimTypes.EditionId, new ClaimInfo(){Type= VelvidorClaimTypes.EditionId, Title="EditionKodu"}},
             { VelvidorClaimTypes.ClientId, new ClaimInfo(){Type= VelvidorClaimTypes.ClientId, Title="ClientKodu"}},
             { VelvidorClaimTypes.StudentLevel, new ClaimInfo(){Type= VelvidorClaimTypes.StudentLevel, Title="Öğrenci Seviyesi Kodu"}},
             { VelvidorClaimTypes.StudentLevelName, new ClaimInfo(){Type= VelvidorClaimTypes.StudentLevelName, Title="Seviye", Visible=true}},
             { VelvidorClaimTypes.StudentState, new ClaimInfo(){Type= VelvidorClaimTypes.StudentState, Title="Öğrenci Durumu Kodu"}},
             { VelvidorClaimTypes.StudentNumber, new ClaimInfo(){Type= VelvidorClaimTypes.StudentNumber, Title="Öğrenci Numarası", Visible=true}},
             { VelvidorClaimTypes.ImpersonatorTenantId, new ClaimInfo(){Type= VelvidorClaimTypes.ImpersonatorTenantId, Title="ImpersonatorTenantId"}},
             { VelvidorClaimTypes.ImpersonatorUserId, new ClaimInfo(){Type= VelvidorClaimTypes.ImpersonatorUserId, Title="ImpersonatorUserId"}},
             { VelvidorClaimTypes.ImpersonatorTenantName, new ClaimInfo(){Type= VelvidorClaimTypes.ImpersonatorTenantName, Title="ImpersonatorTenantName"}},
             { VelvidorClaimTypes.ImpersonatorUserName, new ClaimInfo(){Type= VelvidorClaimTypes.ImpersonatorUserName, Title="ImpersonatorUserName"}},
             

        };

        /// <summary>
        /// Returns the configured caption, or the key itself when Claims is null or has no entry.
        /// Unknown types therefore display their raw claim type string.
        /// </summary>
        public string TitleText(string key)
        {
            if (Claims != null && Claims.ContainsKey(key))
            {
                return Claims[key].Title;
            }
            return key;
        }

        /// <summary>
        /// Decides visibility in order: an unknown type or Visible false gives false. If
        /// VisibleRoles or roles is empty, the answer is true. Otherwise the claim is shown only
        /// when at least one role is in both lists. Example: VisibleRoles {"Admin"}, roles ["User"]
        /// gives false; roles ["User","Admin"] gives true.
        /// </summary>
        public bool IsVisibile(string claimType, List<string> roles)
        {
            if (Claims.ContainsKey(claimType))
            {
                var ci = Claims[claimType];
                if (ci.Visible)
                {
                    // When the caller passes no roles, a role-restricted visible claim still takes
                    // the true branch below.
                    if (!ci.VisibleRoles.IsNullOrEmpty() && !roles.IsNullOrEmpty())
                    {
                        if (ci.VisibleRoles.Any(r => roles.Contains(r)))
                        {
                            return true;
                        }
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

            }


            return false;
        }

        /// <summary>
        /// Delegates to the ClaimInfo for the type, so mapping and formatting apply only to
        /// configured types. Any other type returns claimValue untouched.
        /// </summary>
        public string ValueText(string claimType, string claimValue)
        {
            if (Claims.ContainsKey(claimType))
            {
                return Claims[claimType].ValueText(claimValue);
            }
            return claimValue;
        }
    }
}

namespace Velvidor.Identity
{
    /// <summary>
    /// One row per login try, whether or not it matched a user. The UserName+Date index serves
    /// per-user lookups ordered or filtered by time, and the Date index serves range scans across
    /// all users.
    /// </summary>
    [Table(nameof(LoginAttempt), Schema = "Identity")]
    [Index(nameof(UserName), nameof(Date), Name = "IX_LoginAttempt_UserName_Date")]
    [Index(nameof(Date), Name = "IX_LoginAttempt_Date")]

    public class LoginAttempt : IMultiTenant
    {
        [Key]
        public int AttemptId { get; set; }

        [Required]
        [StringLength(50)]
        public string UserName { get; set; }

        [StringLength(50)]
        public string TryPass { get; set; }

        /// <summary>
        /// Unbounded binary column with no length attribute.
        /// </summary>
        public byte[] TryData { get; set; }

        [Required]
        [StringLength(50)]
        public string IP { get; set; }

        /// <summary>
        /// Mapped to the SQL Server datetime type, which has coarser precision and a narrower range
        /// than datetime2.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Nullable, so it stays null until something records a log-off.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? DateLogOff { get; set; }

        public int Status { get; set; }

        /// <summary>
        /// Required string columns are non-nullable in the database, so saving an attempt without
        /// SessionID or Url fails.
        /// </summary>
        [Required]
        [StringLength(128)]
        public string SessionID { get; set; }

        [Required]
        [StringLength(128)]
        public string Url { get; set; }

        [StringLength(1000)]
        public string UrlReferrer { get; set; }

        /// <summary>
        /// No length attribute, so the column gets the provider's maximum string length.
        /// </summary>
        public string UserAgent { get; set; }

        /// <summary>
        /// UserId is nullable, so attempts for user names that match no account can be stored with
        /// no related user.
        /// </summary>
        [ForeignKey(nameof(UserId))]
        public virtual User User { get; set; }

        public int? TenantId { get; set; }

        public int? UserId { get; set; }
    }
}

namespace Velvidor.Identity
{
    /// <summary>
    /// Extends IdentityRole with tenant, ordering, enabled flag, colour and audit fields. The
    /// unique RoleNameIndex is on Name alone, so two tenants cannot use the same role name.
    /// </summary>
    [Table(nameof(Role), Schema = "Identity")]
    [Index(nameof(Name), Name = "RoleNameIndex", IsUnique = true)]
    public class Role : IdentityRole<int>, IAuditedObject, IMultiTenant, IsEnabled, IOrderBy
    {
        /// <summary>
        /// Creates both navigation collections up front so callers can add to them on a new role
        /// without a null check.
        /// </summary>
        public Role()
        {
            RoleClaim = new HashSet<RoleClaim>();
            UserRole = new HashSet<UserRole>();
        }

        [Key]
        public override int Id { get; set; }

        public int? TenantId { get; set; }

        /// <summary>
        /// Separate from the int Id. Nothing in this class assigns it, so a new role holds
        /// Guid.Empty until set.
        /// </summary>
        public Guid RoleKey { get; set; }

        [Required]
        [StringLength(256)]
        public override string Name { get; set; }

        [Required]
        [StringLength(256)]
        public string Description { get; set; }

        /// <summary>
        /// Description, Color and CreatorName are required, so each must be filled before a role
        /// can be saved.
        /// </summary>
        [Required]
        [StringLength(50)]
        public string Color { get; set; }

        [StringLength(256)]
        public override string NormalizedName { get; set; }

        public override string ConcurrencyStamp { get; set; }

        public int OrderBy { get; set; }

        public bool IsEnabled { get; set; }

        public int? CreatorId { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime CreationTime { get; set; }

        [Required]
        [StringLength(256)]
        public string CreatorName { get; set; }

        public int? LastModifierId { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? LastModificationTime { get; set; }

        [StringLength(256)]
        public string LastModifierName { get; set; }

        [InverseProperty("Role")]
        public virtual ICollection<RoleClaim> RoleClaim { get; set; }

        [InverseProperty("Role")]
        public virtual ICollection<UserRole> UserRole { get; set; }
    }
}

namespace Velvidor.Identity
{
    /// <summary>
    /// Claim attached to a role. RoleId and the claim fields come from IdentityRoleClaim; this adds
    /// tenant and creation audit fields.
    /// </summary>
    [Table(nameof(RoleClaim), Schema = "Identity")]
    public class RoleClaim : IdentityRoleClaim<int>, ICreationAuditedObject, IMultiTenant
    {
        public int? TenantId { get; set; }

        [ForeignKey(nameof(RoleId))]
        [InverseProperty("RoleClaim")]
        public virtual Role Role { get; set; }

        public int? CreatorId { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime CreationTime { get; set; }

        [Required]
        [StringLength(256)]
        public string CreatorName { get; set; }
    }
}

namespace Velvidor.Identity
{
    /// <summary>
    /// Identity user with tenant, display-name, import and full audit fields. Unique indexes on
    /// UserName and Email allow at most one user per user name and per email. The composite indexes
    /// serve queries filtering by tenant, enabled flag and soft-delete flag together.
    /// </summary>
    [Table(nameof(User), Schema = "Identity")]
    [Index(nameof(UserName), Name = "UQ_User_UserName", IsUnique = true)]
    [Index(nameof(Email), Name = "UQ_User_Email", IsUnique = true)]
    [Index(nameof(Email), Name = "IX_User_Email")]
    [Index(nameof(NormalizedEmail), Name = "IX_User_NormalizedEmail")]
    [Index(nameof(UserName), Name = "IX_User_UserName")]
    [Index(nameof(NormalizedUserName), Name = "IX_User_NormalizedUserName")]
    [Index(nameof(Id), Name = "IX_User_Id")]
    [Index(nameof(IsEnabled), Name = "IX_User_IsEnabled")]
    [Index(nameof(IsEnabled), nameof(IsDeleted), Name = "IX_User_IsEnabled_IsDeleted")]
    [Index(nameof(TenantId), Name = "IX_User_TenantId")]
    [Index(nameof(TenantId), nameof(IsEnabled), nameof(IsDeleted), Name = "IX_User_TenantId_IsEnabled_IsDeleted")]

    public class User : IdentityUser<int>, IFullAuditedObject, IMultiTenant, IsEnabled, IImportable
    {
        /// <summary>
        /// Stamps CreationTime with local server time at construction, so an entity built but saved
        /// later keeps the earlier time unless overwritten.
        /// </summary>
        public User()
        {
            this.CreationTime = DateTime.Now;
        }

        /// <summary>
        /// Get-only collections initialised inline: navigations can be added to but never replaced,
        /// and are never null.
        /// </summary>
        [InverseProperty("User")]
        public virtual ICollection<UserClaim> UserClaim { get; } = new List<UserClaim>();

        [InverseProperty("User")]
        public virtual ICollection<UserRole> UserRole { get; } = new List<UserRole>();

        [InverseProperty("User")]
        public virtual ICollection<UserLogin> UserLogin { get; } = new List<UserLogin>();

        [InverseProperty("User")]
        public virtual ICollection<UserToken> UserToken { get; } = new List<UserToken>();

        [InverseProperty("User")]
        public virtual ICollection<UserSimulate> UserSimulate { get; } = new List<UserSimulate>();

        [InverseProperty("User")]
        public virtual ICollection<LoginAttempt> LoginAttempt { get; } = new List<LoginAttempt>();

        public int? TenantId { get; set; }

        public Guid UserKey { get; set; }

        /// <summary>
        /// StringLength formats the message with {0} as the display name, {1} as the maximum and
        /// {2} as the minimum, giving "The Name must be at least 2 and at max 256 characters long."
        /// The minimum is enforced only by validation; the column holds up to 256 characters.
        /// </summary>
        [Required]
        [PersonalData]
        [Display(Name = "Name")]
        [StringLength(256, ErrorMessage = "The {0} must be at least {2} and at max {1} characters long.", MinimumLength = 2)]
        public string GivenName { get; set; }

        [Required]
        [PersonalData]
        [Display(Name = "Surname")]
        [StringLength(256, ErrorMessage = "The {0} must be at least {2} and at max {1} characters long.", MinimumLength = 2)]
        public string FamilyName { get; set; }

        public bool IsEnabled { get; set; }

        [StringLength(512)]
        public string Tags { get; set; }

        /// <summary>
        /// ImportId and ImportKey are both optional, so users created outside an import leave them
        /// null.
        /// </summary>
        public int? ImportId { get; set; }

        [StringLength(512)]
        public string ImportKey { get; set; }

        public int? CreatorId { get; set; }

        [Required]
        [StringLength(256)]
        [Display(Name = "Creator")]
        public string CreatorName { get; set; }

        [Column(TypeName = "datetime")]
        [Display(Name = "Creation")]
        public DateTime CreationTime { get; set; }

        public int? LastModifierId { get; set; }

        [StringLength(256)]
        [Display(Name = "Modifier")]
        public string LastModifierName { get; set; }

        [Column(TypeName = "datetime")]
        [Display(Name = "Modification")]
        public DateTime? LastModificationTime { get; set; }

        /// <summary>
        /// Soft-delete fields: the row stays in the table and IsDeleted with DeleterId, DeleterName
        /// and DeletionTime record the removal.
        /// </summary>
        public bool IsDeleted { get; set; }

        public int? DeleterId { get; set; }

        [StringLength(256)]
        [Display(Name = "Deleter")]
        public string DeleterName { get; set; }

        [Column(TypeName = "datetime")]
        [Display(Name = "Deletion")]
        public DateTime? DeletionTime { get; set; }

        /// <summary>
        /// nameof(Identity.UserOnline.User) evaluates to "User", pairing this navigation with
        /// UserOnline.User as a one-to-one link.
        /// </summary>
        [InverseProperty(nameof(Identity.UserOnline.User))]
        public virtual UserOnline UserOnline { get; set; }

        [InverseProperty(nameof(Identity.UserProfile.User))]
        public virtual UserProfile UserProfile { get; set; }
    }
}

namespace Velvidor.Identity
{
    /// <summary>
    /// Claim held directly by a user, with tenant and creation audit fields; the UserId index
    /// serves loading all claims of one user.
    /// </summary>
    [Table(nameof(UserClaim), Schema = "Identity")]
    [Index(nameof(UserId), Name = "IX_UserId")]
    public class UserClaim : IdentityUserClaim<int>, ICreationAuditedObject, IMultiTenant
    {
        [Key]
        public override int Id { get; set; }

        public int? TenantId { get; set; }

        public int? CreatorId { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime CreationTime { get; set; }

        [Required]
        [StringLength(256)]
        public string CreatorName { get; set; }

        [ForeignKey(nameof(UserId))]
        [InverseProperty("UserClaim")]
        public virtual User User { get; set; }
    }
}

namespace Velvidor.Identity
{
    /// <summary>
    /// The composite key on LoginProvider and ProviderKey lets one external account map to at most
    /// one user. A user can still hold several logins, which the UserId index looks up.
    /// </summary>
    [Table(nameof(UserLogin), Schema = "Identity")]
    [PrimaryKey(nameof(LoginProvider), nameof(ProviderKey))]
    [Index(nameof(UserId), Name = "IX_UserLogin_UserId")]
    public class UserLogin : IdentityUserLogin<int>, ICreationAuditedObject, IMultiTenant
    {
        public int? TenantId { get; set; }

        public int? CreatorId { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime CreationTime { get; set; }

        [Required]
        [StringLength(256)]
        public string CreatorName { get; set; }

        [ForeignKey(nameof(UserId))]
        [InverseProperty("UserLogin")]
        public virtual User User { get; set; }
    }
}

namespace Velvidor.Identity
{
    /// <summary>
    /// Online status kept apart from User. UserId serves as both primary key and foreign key, so
    /// each user has at most one row.
    /// </summary>
    [Table(nameof(UserOnline), Schema = "Identity")]
    public class UserOnline : IMultiTenant
    {
        public int? TenantId { get; set; }

        [ForeignKey(nameof(UserId))]
        [InverseProperty("UserOnline")]
        public virtual User User { get; set; }

        [Key]
        public int UserId { get; set; }

        public bool IsOnline { get; set; }

        /// <summary>
        /// Plain nullable int with no navigation or foreign key declared here.
        /// </summary>
        public int? LastLoginId { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? LastLoginDate { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? LastActionDate { get; set; }


    }
}

namespace Velvidor.Identity
{
    /// <summary>
    /// Extra per-user details in a row keyed by UserId, which is also the foreign key to User, so
    /// the profile is one-to-one with its user.
    /// </summary>
    [Table(nameof(UserProfile), Schema = "Identity")]
    public class UserProfile : IModificationAuditedObject, IMultiTenant
    {
        [Key]
        public int UserId { get; set; }

        public int? TenantId { get; set; }

        public int? UnitId { get; set; }

        [StringLength(256)]
        [Display(Name = "Picture")]
        public string Picture { get; set; }

        [StringLength(255)]
        public string Country { get; set; }

        [StringLength(255)]
        public string City { get; set; }

        /// <summary>
        /// The property name Adress is spelled this way, and the column takes the same name by
        /// convention.
        /// </summary>
        [StringLength(4000)]
        public string Adress { get; set; }

        [StringLength(256)]
        public string PassportNumber { get; set; }

        [StringLength(256)]
        public string IdentityNumber { get; set; }

        [StringLength(256)]
        public string StudentNumber { get; set; }

        /// <summary>
        /// Raw byte with no mapping in this class. Display text for gender claims comes from
        /// ClaimInfo.Values when configured.
        /// </summary>
        public byte Gender { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// DefaultValueAttribute only describes a default and does not assign one, so a UserProfile
        /// created in code starts with UserState 0 unless it is set.
        /// </summary>
        [DefaultValue(1)]
        public byte UserState { get; set; }

        [StringLength(255)]
        public string UserReason { get; set; }

        public int DefaultRoleId { get; set; }

        /// <summary>
        /// Role names stored as one string in this row, apart from the UserRole rows; nothing in
        /// this class derives it from them.
        /// </summary>
        [StringLength(512)]
        [PersonalData]
        [Display(Name = "Roles")]
        public string RolesNames { get; set; }

        public byte Status { get; set; }

        /// <summary>
        /// ntext column with no length limit, for free-form extra data kept as text.
        /// </summary>
        [Column(TypeName = "ntext")]
        public string ExtraProperties { get; set; }

        public int? LastModifierId { get; set; }

        [StringLength(256)]
        public string LastModifierName { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? LastModificationTime { get; set; }

        [ForeignKey(nameof(UserId))]
        [InverseProperty("UserProfile")]
        public virtual User User { get; set; }
    }
}

namespace Velvidor.Identity
{
    /// <summary>
    /// Join between users and roles with tenant and creation audit fields. UserId and RoleId are
    /// both marked as key, and separate indexes serve lookups from either side.
    /// </summary>
    [Table(nameof(UserRole), Schema = "Identity")]
    [Index(nameof(RoleId), Name = "IX_RoleId")]
    [Index(nameof(UserId), Name = "IX_UserId")]
    public class UserRole : IdentityUserRole<int>, ICreationAuditedObject, IMultiTenant
    {
        [Key]
        public override int UserId { get; set; }

        [Key]
        public override int RoleId { get; set; }

        public int? TenantId { get; set; }

        public int? CreatorId { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime CreationTime { get; set; }

        [Required]
        [StringLength(256)]
        public string CreatorName { get; set; }

        /// <summary>
        /// Role and User navigations pair with Role.UserRole and User.UserRole through
        /// InverseProperty, so the join row links both sides.
        /// </summary>
        [ForeignKey(nameof(RoleId))]
        [InverseProperty("UserRole")]
        public virtual Role Role { get; set; }

        [ForeignKey(nameof(UserId))]
        [InverseProperty("UserRole")]
        public virtual User User { get; set; }
    }
}
