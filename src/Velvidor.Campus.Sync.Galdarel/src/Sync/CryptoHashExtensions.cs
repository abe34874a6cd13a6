namespace Velvidor;

/// <summary>The string form of <see cref="CryptoHelper.EncryptHash(string)"/> that GaldarelClient calls.</summary>
static class CryptoHashExtensions
{
    public static string EncryptHash(this string value) => CryptoHelper.EncryptHash(value);
}
