using System.Security.Cryptography;
using System.Text;

namespace Velvidor
{
    /// <summary>CryptoHelper.EncryptMD5: MD5 of the UTF-8 bytes as 32 lower-case hex digits (the form the SSO expects).</summary>
    public static class CryptoHelperMD5
    {
        extension(CryptoHelper)
        {
            public static string EncryptMD5(string value) => value == null ? null : Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(value)));
        }
    }
}
