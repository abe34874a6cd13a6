#pragma warning disable 1591

#pragma warning restore 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Razor;
    using Velvidor.Live.Manage;
#nullable restore
#line 1 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Web.Extensions;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Web.TagHelpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using static Velvidor.Web.TagHelpers.PageEnum;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Data.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Web;

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Live.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Live.Manage.TagHelpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Live.Manage.ViewModels;

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Live.Data;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Live;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Live.Data.Entity;

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Bbb.Meeting.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor;

#line default
#line hidden
#nullable disable
#nullable restore
#line 15 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Platform.Data;

#line default
#line hidden
#nullable disable
#nullable restore
#line 16 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Platform.Extensions;

#line default
#line hidden
#nullable disable
#nullable restore
#line 17 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Platform.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 18 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Platform.ViewModels;

#line default
#line hidden
#nullable disable
#nullable restore
#line 19 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Extensions.Multitenancy;

#line default
#line hidden
#nullable disable
#nullable restore
#line 20 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Services.Storage.Abstractions;

#line default
#line hidden
#nullable disable
#nullable restore
#line 21 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Bbb.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 22 "/home/devuser/Desktop/Live/velvidor.galaxy.live/Velvidor.Live.Manage/Views/_ViewImports.cshtml"
using Velvidor.Campus.Models;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// The SHA256 attribute ties this class to the exact text of /Views/_ViewImports.cshtml, so
    /// tooling can detect when the view and this class no longer match. The metadata attribute
    /// gives the identifier path the view engine finds the page by. CreateNewOnMetadataUpdate makes
    /// a hot reload build a fresh type rather than patch this one.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"9d8342da4e4aea279fefebb215355913642c89f71aa26eff77fb0c0e411b2bef", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/_ViewImports.cshtml")]
    [System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views__ViewImports : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Warning 1998 is off around ExecuteAsync because it awaits nothing; it finishes
        /// synchronously and returns a completed task.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Each literal is a line break left between directives, so rendering this page adds
            // only blank lines to the output and no markup.
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
            WriteLiteral("\r\n\r\n");
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Each property below is set by the view engine after construction, not in a constructor,
        /// so none can be used in a field initialiser; views reach them by these names.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Velvidor.Web.ISessionService SessionService { get; private set; } = default!;
        /// <summary>
        /// Storage, Client and Company wrap per-tenant option types; LiveHub reads the same
        /// wrapper's Value against the current HttpContext, so read these during a request.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Velvidor.ITenancyOptions<global::Velvidor.StorageOptions> Storage { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Velvidor.ITenancyOptions<global::Velvidor.ClientOptions> Client { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Velvidor.ITenancyOptions<global::Velvidor.CompanyModel> Company { get; private set; } = default!;
        /// <summary>
        /// IViewLocalizer looks up strings using the current view's path as its resource key, so
        /// the same key can give different text in different views.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Localization.IViewLocalizer Localizer { get; private set; } = default!;
        /// <summary>
        /// Tag helpers such as asp-for use this provider to turn lambda expressions into
        /// ModelExpression values.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        /// <summary>
        /// Url builds links from route values for the request being rendered.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        /// <summary>
        /// Component invokes view components by name or type from inside a view.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        /// <summary>
        /// Json serialises values for embedding in script blocks.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
