/*
 * Makes a select element reload its options whenever another select, named by its id, changes.
 * Process makes sure the select has an id and writes the shared JavaScript function only once per
 * request, using HttpContext.Items as the flag. After the element it then adds a call that passes
 * the element, the parent id, the URL, the empty-option text and the error message. In the
 * browser, each parent change fetches JSON items and rebuilds the options. It then raises change
 * on the child, so chained cascades update in turn.
 */
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Velvidor.Web.TagHelpers
{
    /// <summary>
    /// TCascading="ParentId" on a select: when the parent select changes, the options are reloaded from
    /// TCascading-Url + the parent's value (a JSON SelectList: Text, Value), after an empty TCascading-Option;
    /// TCascading-Message is shown when the list cannot be read.
    /// </summary>
    [HtmlTargetElement("select", Attributes = "TCascading")]
    public class CascadingTagHelper : TagHelper
    {
        private const string Script = """
            <script>
            function TCascading(child, parentId, url, option, message) {
                var parent = document.getElementById(parentId);
                if (!parent) return;
                parent.addEventListener('change', function () {
                    var load = function (items) {
                        child.innerHTML = '';
                        child.add(new Option(option, ''));
                        items.forEach(function (i) { child.add(new Option(i.Text, i.Value)); });
                        child.dispatchEvent(new Event('change', { bubbles: true }));
                    };
                    if (!parent.value) { load([]); return; }
                    fetch(url + encodeURIComponent(parent.value), { credentials: 'same-origin' })
                        .then(function (r) { if (!r.ok) throw r; return r.json(); })
                        .then(load)
                        .catch(function () { alert(message); });
                });
            }
            </script>
            """;

        /// <summary>Orders after the select tag helper (asp-for), so that the element's id is set.</summary>
        public override int Order => 100;

        [HtmlAttributeName("TCascading")] public string Parent { get; set; }
        [HtmlAttributeName("TCascading-Url")] public string Url { get; set; }
        [HtmlAttributeName("TCascading-Option")] public string Option { get; set; }
        [HtmlAttributeName("TCascading-Message")] public string Message { get; set; }

        [Microsoft.AspNetCore.Mvc.ViewFeatures.ViewContext]
        [HtmlAttributeNotBound]
        public Microsoft.AspNetCore.Mvc.Rendering.ViewContext ViewContext { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            // Keeps an existing id. Otherwise it sets "cascading-" plus the context's unique id,
            // so the call below can find the element.
            var id = output.Attributes.TryGetAttribute("id", out var a) ? a.Value?.ToString() : null;
            if (string.IsNullOrEmpty(id)) output.Attributes.SetAttribute("id", id = "cascading-" + context.UniqueId);
            var items = ViewContext?.HttpContext.Items;
            // The first cascading select of a request writes the script and sets the flag; later
            // ones in the same request only add their call.
            if (items != null && !items.ContainsKey(nameof(CascadingTagHelper)))
            {
                items[nameof(CascadingTagHelper)] = true;
                output.PreElement.AppendHtml(Script);
            }
            // The four values are JSON-encoded for safe use as JavaScript strings, and null
            // attributes other than Parent become empty strings. Trimming the brackets turns the
            // array into an argument list: ["dep","/u?id=","-","err"] becomes
            // "dep","/u?id=","-","err".
            var json = System.Text.Json.JsonSerializer.Serialize(new[] { Parent, Url ?? "", Option ?? "", Message ?? "" });
            // The id is JSON-encoded as well, so it becomes a quoted JavaScript string.
            output.PostElement.AppendHtml($"<script>TCascading(document.getElementById({System.Text.Json.JsonSerializer.Serialize(id)}), {json.Trim('[', ']')});</script>");
        }
    }
}
