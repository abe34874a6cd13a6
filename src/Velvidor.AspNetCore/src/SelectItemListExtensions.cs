/*
 * Converts a list of `SelectItem` into an MVC `SelectList`, bound by its `value` and `text`
 * members.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
namespace Velvidor;

public static class SelectItemListExtensions
{
    public static SelectList ToSelectList(this List<SelectItem> items, string defaultText = null, string defaultValue = null)
    {
        // The placeholder is inserted at index 0 of the caller's own list, so calling this twice
        // on one list adds two placeholders.
        if (defaultText.HasValue())
        {
            items.Insert(0, new SelectItem { value = defaultValue, text = defaultText });
        }

        return new SelectList(items, "value", "text");
    }
}
