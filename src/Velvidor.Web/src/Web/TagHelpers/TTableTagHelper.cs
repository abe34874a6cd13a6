using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Razor.TagHelpers;
using static Velvidor.Web.TagHelpers.PageEnum;

namespace Velvidor.Web.TagHelpers
{
    /// <summary>What the children of a TTable hand to it.</summary>
    public class TTableContext
    {
        public string Url { get; set; }
        public bool Select { get; set; }
        public List<TColumnTagHelper> Columns { get; } = new();
        public List<TButtonTagHelper> Buttons { get; } = new();
    }

    /// <summary>
    /// &lt;TTable id&gt;: makes the table of that id a server-side DataTables table. Each page is posted as a form to
    /// the AjaxOptions Url with what TableRequest reads (Draw, Start, Length, SortOrder "Name ASC|DESC",
    /// ColumnsData[i].Name/SortProperty) and every field of the table's form and every .t-filter field; the answer is a
    /// TableResult (Draw, Data, RecordsFiltered, RecordsTotal). A change of a .t-changed field draws the table again.
    /// </summary>
    [HtmlTargetElement("TTable")]
    [RestrictChildren("AjaxOptions", "SelectOptions", "TColumn", "TButton")]
    public class TTableTagHelper : TagHelper
    {
        public string Id { get; set; }
        /// <summary>The page model; its filter fields are the form's fields that each request posts.</summary>
        public object Model { get; set; }
        [HtmlAttributeName("buttons-container")] public string ButtonsContainer { get; set; }
        /// <summary>Name of a page function called after each draw with the DataTables settings.</summary>
        public string DrawCallback { get; set; }
        /// <summary>Base address of the assets' CDN; the table's own script needs none.</summary>
        [HtmlAttributeName("cdn-url")] public string CdnUrl { get; set; }

        public override async Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            var table = new TTableContext();
            context.Items[typeof(TTableContext)] = table;
            await output.GetChildContentAsync();
            var columns = new StringBuilder();
            foreach (var c in table.Columns)
            {
                columns.Append($"{{ data: {Js(c.Data)}, name: {Js(c.Name ?? c.Data)}, title: {Js(c.Title ?? "")}, className: {Js(c.ClassName ?? "")}, ");
                columns.Append($"orderable: {(c.Orderable ? "true" : "false")}, defaultContent: '', sortProperty: {Js(c.SortProperty)}");
                if (c.RenderType is RenderType.Action) columns.Append($", render: function (d, t, r) {{ return `{Template(c.Template)}`; }}");
                columns.Append(" },\n");
            }
            var buttons = new StringBuilder();
            foreach (var b in table.Buttons)
            {
                var text = (string.IsNullOrEmpty(b.Icon) ? "" : $"<i class=\"{b.Icon}\"></i> ") + (b.Text ?? "");
                buttons.Append($"{{ {(string.IsNullOrEmpty(b.Extend) ? "" : $"extend: {Js(b.Extend)}, ")}text: {Js(text)}, className: {Js(b.ClassName ?? "")}, titleAttr: {Js(b.TitleAttr ?? "")}");
                if (!string.IsNullOrEmpty(b.Action)) buttons.Append($", action: function (e, dt) {{ {b.Action} }}");
                buttons.Append(" },\n");
            }
            output.TagName = "script";
            output.TagMode = TagMode.StartTagAndEndTag;
            output.Attributes.Clear();
            output.Content.SetHtmlContent($$"""
                $(function () {
                    var id = {{Js(Id)}}, url = {{Js(table.Url)}}, callback = {{Js(DrawCallback)}};
                    var columns = [
                {{columns}}    ];
                    var table = $('#' + id).DataTable({
                        serverSide: true, processing: true, searching: false, order: [], select: {{(table.Select ? "true" : "false")}},
                        columns: columns,
                        drawCallback: function (s) { if (callback && typeof window[callback] === 'function') window[callback](s); },
                        ajax: function (d, done) {
                            var form = $('#' + id).closest('form').find(':input').add('.t-filter').serializeArray();
                            form.push({ name: 'Draw', value: d.draw }, { name: 'Start', value: d.start }, { name: 'Length', value: d.length });
                            if (d.order.length) form.push({ name: 'SortOrder', value: columns[d.order[0].column].name + ' ' + d.order[0].dir.toUpperCase() });
                            columns.forEach(function (c, i) {
                                form.push({ name: 'ColumnsData[' + i + '].Name', value: c.name });
                                if (c.sortProperty) form.push({ name: 'ColumnsData[' + i + '].SortProperty', value: c.sortProperty });
                            });
                            $.ajax({ url: url, type: 'POST', data: $.param(form) })
                                .done(function (r) { done({ draw: r.Draw, data: r.Data, recordsTotal: r.RecordsTotal, recordsFiltered: r.RecordsFiltered }); })
                                .fail(function () { done({ draw: d.draw, data: [], recordsTotal: 0, recordsFiltered: 0 }); });
                        }
                    });
                    var buttons = [
                {{buttons}}    ];
                    if (buttons.length && $.fn.dataTable.Buttons) {
                        new $.fn.dataTable.Buttons(table, { buttons: buttons });
                        table.buttons().container().appendTo({{Js(string.IsNullOrEmpty(ButtonsContainer) ? null : "#" + ButtonsContainer)}} || $('#' + id).parent());
                    }
                    $(document).on('change', '.t-changed', function () { table.draw(); });
                });
                """);
        }

        private static string Js(string value) => JsonSerializer.Serialize(value);

        /// <summary>The column's markup as the body of a JavaScript template literal (its ${r.Member} parts stay live).</summary>
        private static string Template(string html) => (html ?? "").Trim()
            .Replace("\\", "\\\\").Replace("`", "\\`").Replace("</script", "<\\/script", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>&lt;AjaxOptions Url&gt;: where the table posts its page requests.</summary>
    [HtmlTargetElement("AjaxOptions", ParentTag = "TTable")]
    public class AjaxOptionsTagHelper : TagHelper
    {
        public string Url { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            ((TTableContext)context.Items[typeof(TTableContext)]).Url = Url;
            output.SuppressOutput();
        }
    }

    /// <summary>&lt;SelectOptions Select&gt;: whether rows can be selected.</summary>
    [HtmlTargetElement("SelectOptions", ParentTag = "TTable")]
    public class SelectOptionsTagHelper : TagHelper
    {
        public bool Select { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            ((TTableContext)context.Items[typeof(TTableContext)]).Select = Select;
            output.SuppressOutput();
        }
    }

    /// <summary>
    /// &lt;TColumn Data Name Title render-type className orderable sort-property&gt;: a column of the table. With
    /// RenderType.Action its content is the cell's markup, in which ${r.Member} shows a member of the row r.
    /// </summary>
    [HtmlTargetElement("TColumn", ParentTag = "TTable")]
    public class TColumnTagHelper : TagHelper
    {
        public string Data { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        /// <summary>A PageEnum.RenderType, typed Enum so that views write it as C# (render-type="RenderType.Action").</summary>
        [HtmlAttributeName("render-type")] public Enum RenderType { get; set; }
        [HtmlAttributeName("className")] public string ClassName { get; set; }
        public bool Orderable { get; set; } = true;
        /// <summary>The row property the server sorts on when it differs from Name (TableColumn.SortProperty).</summary>
        [HtmlAttributeName("sort-property")] public string SortProperty { get; set; }
        [HtmlAttributeNotBound] public string Template { get; set; }

        public override async Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            Template = (await output.GetChildContentAsync()).GetContent();
            ((TTableContext)context.Items[typeof(TTableContext)]).Columns.Add(this);
            output.SuppressOutput();
        }
    }

    /// <summary>&lt;TButton icon className titleAttr action extend&gt;: a button of the table (action: script run on click; extend: a DataTables button such as colvis).</summary>
    [HtmlTargetElement("TButton", ParentTag = "TTable")]
    public class TButtonTagHelper : TagHelper
    {
        public string Icon { get; set; }
        public string Text { get; set; }
        [HtmlAttributeName("className")] public string ClassName { get; set; }
        [HtmlAttributeName("titleAttr")] public string TitleAttr { get; set; }
        public string Action { get; set; }
        public string Extend { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            ((TTableContext)context.Items[typeof(TTableContext)]).Buttons.Add(this);
            output.SuppressOutput();
        }
    }
}
