/*
 * Base class for Razor views that gives each view a localizer and short L lookups.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Razor.Internal;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Localization;

namespace Velvidor.AspNetCore.Mvc;

public abstract class TRazorPage : RazorPage
{
    /// <summary>
    /// Razor fills this through property injection when the view is activated, so it is unset
    /// inside a constructor.
    /// </summary>
    [RazorInject]
    public IStringLocalizer Localizer { get; set; }
    /// <summary>
    /// The explicit cast yields the localized value of the LocalizedString.
    /// </summary>
    public string L(string name) => (string)Localizer.GetString(name);
    
    /// <summary>
    /// dValue is a format argument for the localized text, not a default value.
    /// </summary>
    public string L(string name, string dValue) => Localizer.GetString(name, dValue);
}
