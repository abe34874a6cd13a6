/*
 * Reads integer ids from a principal's claims: the company id from "company_id" and the user id
 * from "sub". Each method returns null when the principal or the claim is missing.
 */
using System.Security.Claims;

namespace Velvidor.Data
{
    public static class ClaimsExtensions
    {
        public static int? FindCompanyId(this ClaimsPrincipal user)
        {
            if(user != null)
            {

                var claim = user.FindFirst("company_id");
                if(claim != null && claim.Value!=null)
                {
                    // A value that is not an integer also yields null: "42" gives 42, while "abc"
                    // gives null.
                    if(int.TryParse(claim.Value, out int result))
                    {
                        return result;
                    }
                }
            }


            return null;
        }

        public static int? FindUserId(this ClaimsPrincipal user)
        {
            if (user != null)
            {

                var claim = user.FindFirst("sub");
                if (claim != null && claim.Value != null)
                {
                    if (int.TryParse(claim.Value, out int result))
                    {
                        return result;
                    }
                }
            }


            return null;
        }
    }
}
