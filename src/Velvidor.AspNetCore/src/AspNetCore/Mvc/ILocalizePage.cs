/*
 * Contract for pages that expose a string localizer for text lookup.
 */
using Microsoft.Extensions.Localization;

namespace Velvidor.AspNetCore.Mvc
{
    public interface ILocalizePage
    {
        IStringLocalizer Localizer { get; }
    }
}
