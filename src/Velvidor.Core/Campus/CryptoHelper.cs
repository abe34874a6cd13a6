using System.Security.Cryptography;
using System.Text;

namespace Velvidor;

/// <summary>The one-way hash stored for user passwords (SHA-256, Base64).</summary>
public static class CryptoHelper
{
    public static string EncryptHash(string value) => Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(value ?? "")));

    /// <summary>MD5 of the UTF-8 bytes as 32 lower-case hex digits (the form the Zenronia SSO expects).</summary>
    public static string EncryptMD5(string value) => value == null ? null : Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(value)));
}
