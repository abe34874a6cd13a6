using System.Security.Cryptography;
using System.Text;

namespace Velvidor;

/// <summary>The one-way hash stored for user passwords (SHA-256, Base64).</summary>
public static class CryptoHelper
{
    public static string EncryptHash(string value) => Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(value ?? "")));
}
