namespace Velvidor.Web.TagHelpers
{
    /// <summary>The values the page tag helpers take; views import them with <c>using static</c>.</summary>
    public static class PageEnum
    {
        /// <summary>Bootstrap colour of a badge or button.</summary>
        public enum Color { Primary, Secondary, Success, Danger, Warning, Info, Light, Dark }

        /// <summary>Bootstrap size of a button.</summary>
        public enum Size { Default, Small, Large }

        /// <summary>Where a dropdown button opens its menu; Pull aligns it to the button's right edge.</summary>
        public enum DropdownButtonPosition { Down, Pull, Up, Left, Right }

        /// <summary>How a table column shows its cell: the value as it is, or the column's template.</summary>
        public enum RenderType { Data, Action }

        /// <summary>The Bootstrap name of a Color (Secondary when none is given).</summary>
        internal static string Css(this Enum color) => (color is Color c ? c : Color.Secondary).ToString().ToLowerInvariant();
    }
}
