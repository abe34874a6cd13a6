using System.Text;

namespace Velvidor;

public static class HttpContentExtensions
{
    /// <summary>The body read as UTF-8 text, whatever charset the reply declares.</summary>
    public static async Task<string> ReadAsStringUTF8Async(this HttpContent content)
        => Encoding.UTF8.GetString(await content.ReadAsByteArrayAsync());
}
