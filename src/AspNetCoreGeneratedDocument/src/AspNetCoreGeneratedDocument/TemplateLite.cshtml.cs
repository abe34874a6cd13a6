/*
 * Renders one table row for a StudentContent item, showing a type icon, a link with the item's
 * index and name, and a status marker. ExecuteAsync writes the markup strictly in order. The row,
 * icon and link are marked as the current item when ViewBag.CurrentId equals Model.ContentId. The
 * link is an anchor handled by ButtonTagHelper through the Begin, add attributes, RunAsync, write,
 * End sequence on the shared scope manager. The marker on the right depends on Model.Status and
 * Model.ScorePercent.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using Velvidor.Campus.Student;
    using Velvidor.Campus.Student.Models;
    using Velvidor.Web;
    using Velvidor.Web.TagHelpers;
    using Velvidor.Web.TagHelpers.Bootstrap4;
    using System.Threading.Tasks;
    using Velvidor.Campus;
    using Velvidor.Campus.Models;
    using Velvidor.Campus.Student.Models;
    using Velvidor.Diagnostics.Telemetry.Serilog;
    using Velvidor.Extensions.Caching;
    using Velvidor.Extensions.Multitenancy;
    using Velvidor.Live.Bbb;
    using Velvidor.Live.Models;
    using Velvidor.Live.Perculus3;
    using Velvidor.Platform.App;
    using Velvidor.Platform.Data;
    using Velvidor.Platform.Models;
    using Velvidor.Platform.SmartAdmin;
    using Velvidor.Services.Announces.Abstractions;
    using Velvidor.Services.Dashboard.Abstractions;
    using Velvidor.Services.Login.Abstractions;
    using Velvidor.Services.Menu.Abstractions;
    using Velvidor.Services.Search.Abstractions;
    using Velvidor.Services.Storage.Abstractions;
    using Velvidor.Web;
    #line default
    // The SHA256 checksums tie this class to the view and imports sources it renders, and the
    // Identifier metadata gives the view path under which the class is located.
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"19194f9951bc34ac18d0b35b1f4d39bd02b82c1c0212af2a0563e501ef520857", @"/Views/Content/TemplateLite.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"366f104b42709cb44a33191dd45a2706bc3cb0dfa86c5e8c9435b19217988a10", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Content/TemplateLite.cshtml")]
    [System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Content_TemplateLite : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Velvidor.Campus.Student.Models.StudentContent>
    #nullable disable
    {
        /// <summary>
        /// Holds the context of the tag helper element now being processed. Begin replaces it and
        /// End restores the enclosing one, so nested elements would each get their own context.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// Executes every tag helper added to the current context; one runner is reused for each
        /// element on the page.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// Backing field for the lazily created scope manager; null until the first tag helper
        /// element is reached.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    // The manager is given the page's writing-scope callbacks so that an element's
                    // child content is buffered instead of going straight to the response.
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Set to a fresh helper instance each time the anchor is rendered, and used only for that
        /// element.
        /// </summary>
        private global::Velvidor.Web.TagHelpers.Bootstrap4.ButtonTagHelper __Velvidor_Web_TagHelpers_Bootstrap4_ButtonTagHelper;
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            WriteLiteral("<tr");
            // The numeric arguments are character offsets and lengths within the view source, and
            // the final 1 is the number of values that make up the attribute.
            BeginWriteAttribute("class", " class=\"", 26, "\"", 86, 1);
#nullable restore
#line 3 "/Views/Content/TemplateLite.cshtml"
// ViewBag is dynamic, so the comparison is resolved at run time; for example, CurrentId 5 and
// ContentId 5 give class="bg-danger", and any other pair gives an empty class.
WriteAttributeValue("", 34, ViewBag.CurrentId == Model.ContentId ? "bg-danger" : "", 34, 52, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n    <td style=\"width: 20px;border: 0;\">\r\n        <i");
            // Four values build the icon class, and only the TypeId value has an empty prefix so
            // it attaches to "fa-content-"; for example, TypeId 3 on a non-current row gives "fa
            // fa-content-3 blue".
            BeginWriteAttribute("class", " class=\"", 141, "\"", 227, 4);
            WriteAttributeValue("", 149, "fa", 149, 2, true);
            WriteAttributeValue(" ", 151, "fa-content-", 152, 12, true);
#nullable restore
#line 5 "/Views/Content/TemplateLite.cshtml"
WriteAttributeValue("", 163, Model.TypeId, 163, 13, false);

#line default
#line hidden
#nullable disable
            // The icon colour follows the same current-item test as the row, giving red for the
            // current item and blue otherwise.
            WriteAttributeValue(" ", 176, ViewBag.CurrentId == Model.ContentId ? "red" : "blue", 177, 50, false);
            EndWriteAttribute();
            WriteLiteral("></i> \r\n    </td>\r\n    <td style=\"border: 0;\">\r\n        ");
            // The lambda is the anchor's child content. It is not run here, only later when the
            // content is requested, either by the helper or by SetOutputContentAsync.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("a", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "19194f9951bc34ac18d0b35b1f4d39bd02b82c1c0212af2a0563e501ef5208578951", async() => {
                WriteLiteral("\r\n");
                WriteLiteral("            ");
#nullable restore
#line 9 "/Views/Content/TemplateLite.cshtml"
                // The prefix appears only for a positive index: ContentIndex 4 writes "4 - ",
                // while 0 or a negative value writes nothing.
                Write(Model.ContentIndex > 0 ? Model.ContentIndex.ToString() + " - " : "");

#line default
#line hidden
#nullable disable
                WriteLiteral(" ");
#nullable restore
#line 10 "/Views/Content/TemplateLite.cshtml"
                 Write(Model.Name.SubstringX(30, "..."));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n        ");
            }
            );
            __Velvidor_Web_TagHelpers_Bootstrap4_ButtonTagHelper = CreateTagHelper<global::Velvidor.Web.TagHelpers.Bootstrap4.ButtonTagHelper>();
            __tagHelperExecutionContext.Add(__Velvidor_Web_TagHelpers_Bootstrap4_ButtonTagHelper);
            // The href is passed into the helper context rather than written directly, so
            // ButtonTagHelper sees the attribute and can act on it before output.
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "href", 1, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
#nullable restore
#line 8 "/Views/Content/TemplateLite.cshtml"
AddHtmlAttributeValue("", 293, Model.Url, 293, 10, false);

#line default
#line hidden
#nullable disable
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "class", 1, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
#nullable restore
#line 8 "/Views/Content/TemplateLite.cshtml"
// The anchor gets the class "red" only for the current item, matching the icon colour.
AddHtmlAttributeValue("", 312, ViewBag.CurrentId == Model.ContentId ? "red" : "", 312, 46, false);

#line default
#line hidden
#nullable disable
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // If the helper left the content untouched, the child-content lambda is run now to
            // fill it, so the index and name text are produced at this point.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // The finished element is written, and End then pops the scope so any later tag helper
            // starts from the enclosing context.
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n        <span class=\"pull-right\">\r\n");
#nullable restore
#line 14 "/Views/Content/TemplateLite.cshtml"
             // Status is compared against the enum cast to byte. OnProcess with a positive score
             // shows a percentage label and Completed shows a check icon. Any other case,
             // including OnProcess with a score of 0, leaves the span empty.
             if (Model.Status == (byte)ContentStatusEnum.OnProcess && Model.ScorePercent > 0)
            {
                

#line default
#line hidden
#nullable disable
#nullable restore
#line 16 "/Views/Content/TemplateLite.cshtml"
 // The threshold is 50: a score of 49 gives label-danger, and a score of 50 gives label-info.
 if (Model.ScorePercent < 50)
                {

#line default
#line hidden
#nullable disable
                WriteLiteral("                    <span class=\"label label-danger\">");
#nullable restore
#line 18 "/Views/Content/TemplateLite.cshtml"
                                                Write(Model.ScorePercent);

#line default
#line hidden
#nullable disable
                WriteLiteral("%</span>\r\n");
#nullable restore
#line 19 "/Views/Content/TemplateLite.cshtml"
                }
                else
                {

#line default
#line hidden
#nullable disable
                WriteLiteral("                    <span class=\"label label-info\">");
#nullable restore
#line 22 "/Views/Content/TemplateLite.cshtml"
                                             Write(Model.ScorePercent);

#line default
#line hidden
#nullable disable
                WriteLiteral("%</span>\r\n");
#nullable restore
#line 23 "/Views/Content/TemplateLite.cshtml"
                }
            }
            else if (Model.Status == (byte)ContentStatusEnum.Completed)
            {

#line default
#line hidden
#nullable disable
                WriteLiteral("                <i class=\"fa fa-check green\"></i>\r\n");
#nullable restore
#line 27 "/Views/Content/TemplateLite.cshtml"
            }

#line default
#line hidden
#nullable disable
            // Closes the status span, the cell and the row in a single literal, so the row is
            // complete only after this write.
            WriteLiteral("        </span>\r\n    </td>\r\n</tr>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The injected properties below are assigned by view activation before ExecuteAsync runs,
        /// and default! only satisfies nullable analysis until then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Velvidor.Web.ISessionService SessionService { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Velvidor.ITenancyOptions<Velvidor.StudentOptions> StudentOptions { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Velvidor.ITenancyOptions<Velvidor.InfoOptions> Info { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Velvidor.ITenancyOptions<Velvidor.ThemeOptions> Theme { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Velvidor.ITenancyOptions<Velvidor.LayoutOptions> LayoutOptions { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Velvidor.ITenancyOptions<Velvidor.StorageOptions> Storage { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Velvidor.ITenancyOptions<Velvidor.ClientOptions> Client { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Velvidor.ITenancyOptions<Velvidor.CompanyModel> Company { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewLocalizer Localizer { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// The HTML helper is typed to StudentContent, which matches the page's model type.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<Velvidor.Campus.Student.Models.StudentContent> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
