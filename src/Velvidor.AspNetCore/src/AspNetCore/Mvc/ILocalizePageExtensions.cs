/*
 * Adds L shortcuts to any ILocalizePage so page code can fetch localized strings through its
 * Localizer.
 */
using Microsoft.Extensions.Localization;
using System.Text;

namespace Velvidor.AspNetCore.Mvc
{
    public static class ILocalizePageExtensions
    {
        /// <summary>
        /// dValue goes to GetString as a format argument that fills a placeholder in the localized
        /// text; it is not a fallback when the key is missing.
        /// </summary>
        public static string L(this ILocalizePage page, string key, string dValue) => page.Localizer.GetString(key, dValue);
        public static string L(this ILocalizePage page, string key) => (string)page.Localizer.GetString(key);
    }
}
