/*
 * Hashes passwords with CryptoHelper.EncryptHash and verifies them by hashing the provided
 * password again and comparing the two strings exactly; the result depends only on the password
 * text.
 */
using Microsoft.AspNetCore.Identity;
using Velvidor.Identity.Models;

namespace Velvidor
{
    public class TPasswordHasher : IPasswordHasher<UserIdentity>
    {
        public string HashPassword(UserIdentity user, string password)
        {
            var result = CryptoHelper.EncryptHash(password);
            return result;
        }

        public PasswordVerificationResult VerifyHashedPassword(UserIdentity user, string hashedPassword, string providedPassword)
        {
            var hasher = CryptoHelper.EncryptHash(providedPassword);
            // Only Success or Failed is returned; a rehash is never requested.
            return hashedPassword.Equals(hasher) ? PasswordVerificationResult.Success : PasswordVerificationResult.Failed;
        }
    }
}
