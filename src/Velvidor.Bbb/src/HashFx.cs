/*
 * Turns strings into lowercase hex digests. getSha1 calls the two-argument encryptString with 1,
 * which hashes the UTF-8 bytes with SHA-1, and any other number falls back to the MD5 overload.
 * The byte-array overload hex-encodes the bytes it is given without hashing them. Every result is
 * left-padded with zeros to at least 32 characters.
 */
using System.Security.Cryptography;
using System.Text;

namespace Velvidor
{
    public class HashFx
    {
        public static string getSha1(string StrValue)
        {
            return encryptString(StrValue, 1);
        }

        public static string encryptString(string strToEncrypt)
        {
            var bytes = new UTF8Encoding().GetBytes(strToEncrypt);
            string result = "";

            MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();

            byte[] hash = mD5CryptoServiceProvider.ComputeHash(bytes);

            for (int i = 0; i < hash.Length; i++)
            {
                // Each byte becomes two hex digits: 10 gives a, which is padded to 0a.
                result = result + Convert.ToString(hash[i], 16).PadLeft(2, '0');
            }

            return result.PadLeft(32, '0');
        }

        public static string encryptString(string strToEncryp, int Algorithm)
        {
            if (Algorithm == 1)
            {
                byte[] bytes = new UTF8Encoding().GetBytes(strToEncryp);
                string result = "";

                MD5CryptoServiceProvider md5Encoder = new MD5CryptoServiceProvider();
                SHA1CryptoServiceProvider SHAHasher = new SHA1CryptoServiceProvider();

                byte[] hash = SHAHasher.ComputeHash(bytes);

                for (int i = 0; i < hash.Length; i++)
                {
                    result = result + Convert.ToString(hash[i], 16).PadLeft(2, '0');
                }

                // A SHA-1 digest is 20 bytes, which is 40 hex characters, so padding to 32 leaves
                // it unchanged; the 16-byte MD5 digest already gives exactly 32.
                return result.PadLeft(32, '0');
            }
            else
            {
                return encryptString(strToEncryp);
            }
        }

        public static string encryptString(byte[] RawStringBytes)
        {
            string result = "";

            for (int i = 0; i < RawStringBytes.Length; i++)
            {
                result = result + Convert.ToString(RawStringBytes[i], 16).PadLeft(2, '0');
            }

            // Inputs shorter than 16 bytes get zeros on the left, e.g. the single byte 0xff gives
            // 30 zeros followed by ff.
            return result.PadLeft(32, '0');
        }
    }
}
