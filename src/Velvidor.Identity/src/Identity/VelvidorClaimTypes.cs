/*
 * String constants for the claim types of a signed-in user, so that code issuing claims and code
 * reading them use the same keys. Most are standard OpenID Connect names. The rest add tenant,
 * edition, client, student and impersonation data in the same snake_case style, except tenantname
 * and tenantid.
 */
namespace Velvidor.Security;

/// <summary>The claim types of a signed-in user (OpenID Connect names where there is one).</summary>
public static class VelvidorClaimTypes
{
    public const string UserName = "preferred_username";
    public const string GivenName = "given_name";
    public const string FamilyName = "family_name";
    /// <summary>
    /// UserId maps to the OpenID Connect subject claim, sub, not to a name.
    /// </summary>
    public const string UserId = "sub";
    public const string Role = "role";
    public const string Email = "email";
    public const string EmailVerified = "email_verified";
    public const string PhoneNumber = "phone_number";
    public const string PhoneNumberVerified = "phone_number_verified";
    public const string Gender = "gender";
    public const string LanguageId = "language_id";
    public const string Picture = "picture";
    public const string DateOfBirth = "birthdate";
    public const string TenantName = "tenantname";
    public const string IdentityNumber = "identity_number";
    public const string PassportNumber = "passport_number";
    public const string Country = "country";
    public const string CountryName = "country_name";
    public const string TenantId = "tenantid";
    public const string EditionId = "edition_id";
    public const string ClientId = "client_id";
    public const string StudentLevel = "student_level";
    public const string StudentLevelName = "student_level_name";
    public const string StudentState = "student_state";
    public const string StudentNumber = "student_number";
    /// <summary>
    /// The four Impersonator claims mirror TenantId, UserId, TenantName and UserName as a second
    /// tenant and user pair.
    /// </summary>
    public const string ImpersonatorTenantId = "impersonator_tenant_id";
    public const string ImpersonatorUserId = "impersonator_user_id";
    public const string ImpersonatorTenantName = "impersonator_tenant_name";
    public const string ImpersonatorUserName = "impersonator_user_name";
}
