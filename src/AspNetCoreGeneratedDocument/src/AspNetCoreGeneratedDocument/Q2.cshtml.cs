/*
 * Renders one exam question card for an AnswerView model: a header holding two hidden inputs bound
 * to AnswerId and AnswerText, a numbered badge, a hidden spinner and the AnswerId in brackets,
 * then the question body and one table row with a checkbox for each choice. ExecuteAsync writes
 * the markup strictly top to bottom, reading every value from Model. The two hidden inputs go
 * through the shared tag-helper runner and a lazily created scope manager, and each Begin there is
 * paired with an End before the next element. Ids built from AnswerId (such as "15_no",
 * "15_loading", "15_Choice_7") let the card's parts be found individually. The injected properties
 * are set before ExecuteAsync runs; of them, only ModelExpressionProvider and Html are read here.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    
    #line 1 "/Views/Exam/Q/Q2.cshtml"
    using System.Threading.Tasks;
    
    #line default
    #line hidden
    using Velvidor;
    using Velvidor.Campus;
    using Velvidor.Campus.Announces;
    using Velvidor.Campus.Assignments;
    using Velvidor.Campus.Calendars;
    using Velvidor.Campus.Exams;
    using Velvidor.Campus.Student;
    using Velvidor.Campus.Student.Models;
    using Velvidor.Platform.Models;
    using Velvidor.Platform.SmartAdmin.Models.Base;
    using Velvidor.Platform.SmartAdmin.Models;
    using Velvidor.Web;
    using Velvidor.Web.TagHelpers;
    using Velvidor.Web.TagHelpers.Bootstrap4;
#line hidden

    /// <summary>
    /// Registers this page under the path /Views/Exam/Q/Q2.cshtml, which is how the view engine
    /// finds it by name; the next two attributes record SHA256 hashes of that view and of
    /// _ViewImports.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Exam/Q/Q2.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute("SHA256", "9291eb632daaab139acaaeb8f567698100c74fa13c95d441d117afc1370c11e7", "/Views/Exam/Q/Q2.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute("SHA256", "366f104b42709cb44a33191dd45a2706bc3cb0dfa86c5e8c9435b19217988a10", "/Views/_ViewImports.cshtml")]
    [System.Runtime.CompilerServices.CreateNewOnMetadataUpdate]
    internal sealed class Views_Exam_Q_Q2 : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Velvidor.Campus.Student.Models.AnswerView>
    {
        /// <summary>
        /// One static, immutable type="hidden" attribute that both hidden inputs reuse; it is both
        /// copied into InputTypeName and added to each element's output attributes.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "hidden", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Holds the context of the tag-helper element currently being rendered; Begin replaces it
        /// and End hands back the enclosing context, so it must not be used between an End and the
        /// next Begin.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// One runner per page instance, shared by both hidden inputs; it runs whatever helpers
        /// were added to the current execution context.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Backing field for the scope manager below, left null until the first tag-helper element
        /// is rendered.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // Lazily builds the manager on first access, wiring it to the page's
                // Start/EndTagHelperWritingScope so helper body content is buffered rather than
                // written straight to the response.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Reused for both hidden inputs: a fresh instance is created and stored here before each
        /// one, so after rendering it holds the second (AnswerText) helper.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.InputTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole card in one pass; Model must be non-null, and Model.Choices must be
        /// non-null because its Count is read in the loop.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("<div");
            // Opens the class attribute; the last argument says four value parts follow before
            // EndWriteAttribute closes it.
            BeginWriteAttribute("class", " class=\"", 52, "\"", 152, 4);
            WriteAttributeValue("", 60, "widget-box", 60, 10, true);
            WriteAttributeValue(" ", 70, "qtype_2", 71, 8, true);
            WriteAttributeValue(" ", 78, "wquestion", 79, 10, true);
            // Picks the state class: Progress true and Current true gives "widget-box qtype_2
            // wquestion qu-current", Progress true and Current false gives "... qu", and Progress
            // false gives "... qu-show" whatever Current is.
            WriteAttributeValue(" ", 88, Model.Progress ? Model.Current ? "qu-current" : "qu" : "qu-show", 89, 63, false);
            EndWriteAttribute();
            // Builds the card id from the "qu_" prefix and AnswerIndex, so AnswerIndex 3 yields
            // id="qu_3".
            BeginWriteAttribute("id", "\r\n     id=\"", 153, "\"", 187, 2);
            WriteAttributeValue("", 164, "qu_", 164, 3, true);
#nullable restore
#line 8 "/Views/Exam/Q/Q2.cshtml"
WriteAttributeValue("", 167, Model.AnswerIndex, 167, 20, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Fixed inline style and data-qtype="Q2" are written verbatim; the data-id, data-no,
            // data-ind and data-index values that follow are HTML-encoded by Write.
            WriteLiteral("\r\n     style=\"background-color: #fff; margin-bottom:10px;\"\r\n     data-qtype=\"Q2\"\r\n     data-id=\"");
#nullable restore
#line 11 "/Views/Exam/Q/Q2.cshtml"
         Write(Model.AnswerId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n     data-no=\"");
#nullable restore
#line 12 "/Views/Exam/Q/Q2.cshtml"
         Write(Model.QNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n     data-ind=\"");
#nullable restore
#line 13 "/Views/Exam/Q/Q2.cshtml"
          Write(Model.AnswerIndex);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n     data-index=\"");
#nullable restore
#line 14 "/Views/Exam/Q/Q2.cshtml"
           // data-index carries Model.Index, a separate value from AnswerIndex, which was already
           // written to data-ind and the card id.
           Write(Model.Index);

#line default
#line hidden
#nullable disable
            WriteLiteral("\">\r\n    <div class=\"widget-header widget-header-flat\">\r\n        <h5 class=\"widget-title\">\r\n            ");
            // Starts a self-closing input element scope; the empty lambda is its body, so there is
            // no child content to render.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("input", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "9291eb632daaab139acaaeb8f567698100c74fa13c95d441d117afc1370c11e710143", async() => {
            }
            );
            // Creates the InputTagHelper through the page's activator and attaches it to this
            // element's context so RunAsync will execute it.
            __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.InputTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper);
            // Sets the helper's input type to "hidden" from the shared attribute and also records
            // that attribute for the output.
            __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.InputTypeName = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            // Binds asp-for to AnswerId, so the helper emits name and id derived from the
            // expression ("AnswerId") and the model's current value.
            __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.For = ModelExpressionProvider.CreateModelExpression<Velvidor.Campus.Student.Models.AnswerView, int>(ViewData, __model => __model.AnswerId);
            __tagHelperExecutionContext.AddTagHelperAttribute("asp-for", __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.For, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            // Runs every helper in the context, producing the final input tag in the context's
            // Output.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // Only fills the output content from the body when no helper has already set it; here
            // the body is empty.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Writes the rendered input, then End pops the scope and restores the enclosing
            // context, which must happen before the next Begin.
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n            ");
            // Same sequence as the AnswerId input, this time for AnswerText, so both values travel
            // with the card as hidden fields.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("input", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "9291eb632daaab139acaaeb8f567698100c74fa13c95d441d117afc1370c11e711832", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.InputTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.InputTypeName = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            // The expression type is string here, matching AnswerText; this is the same value the
            // checkbox loop compares against to mark a choice checked.
            __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.For = ModelExpressionProvider.CreateModelExpression<Velvidor.Campus.Student.Models.AnswerView, string>(ViewData, __model => __model.AnswerText);
            __tagHelperExecutionContext.AddTagHelperAttribute("asp-for", __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.For, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n            <span");
            // The badge id is AnswerId plus "_no", so AnswerId 15 gives id="15_no".
            BeginWriteAttribute("id", " id=\"", 616, "\"", 641, 2);
#nullable restore
#line 27 "/Views/Exam/Q/Q2.cshtml"
WriteAttributeValue("", 621, Model.AnswerId, 621, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 638, "_no", 638, 3, true);
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 642, "\"", 713, 2);
            WriteAttributeValue("", 650, "label", 650, 5, true);
#nullable restore
#line 27 "/Views/Exam/Q/Q2.cshtml"
// Colours the badge by whether an answer date exists: a value gives "label label-info", null gives
// "label label-default".
WriteAttributeValue(" ", 655, Model.AnswerDate.HasValue ? "label-info" : "label-default", 656, 57, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                ");
#nullable restore
#line 28 "/Views/Exam/Q/Q2.cshtml"
           Write(Model.AnswerIndex);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n            </span>\r\n            <span class=\"loading ml-2\" style=\"display:none;\"");
            // The spinner span starts hidden (display:none) and gets id AnswerId plus "_loading",
            // for example "15_loading", so it can be shown by id.
            BeginWriteAttribute("id", " id=\"", 834, "\"", 864, 2);
#nullable restore
#line 31 "/Views/Exam/Q/Q2.cshtml"
WriteAttributeValue("", 839, Model.AnswerId, 839, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 856, "_loading", 856, 8, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n                <i class=\"ace-icon fa fa-spinner fa-spin orange bigger-125\"></i> Cevap Gönderiliyor\r\n            </span>\r\n        </h5>\r\n        <div class=\"widget-toolbar\">\r\n            [");
#nullable restore
#line 36 "/Views/Exam/Q/Q2.cshtml"
         // Shows the AnswerId in square brackets in the header toolbar, for example "[15]".
         Write(Model.AnswerId);

#line default
#line hidden
#nullable disable
            WriteLiteral("]\r\n        </div> \r\n    </div>\r\n    <div class=\"widget-body\" style=\"border: 1px solid #CCC;\">\r\n        <div class=\"widget-main no-padding\" style=\"min-height:300px;\">\r\n            <div>\r\n                <div class=\"well\" style=\"margin-bottom:0px;padding: 8px;\">\r\n                    ");
#nullable restore
#line 42 "/Views/Exam/Q/Q2.cshtml"
               // Html.Raw writes Body without HTML encoding, so any markup inside the question
               // body is emitted as markup.
               Write(Html.Raw(Model.Body));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                </div>\r\n                <div class=\"clearfix\">\r\n                    <table style=\"width:100%;margin-left: 10px !important;\" class=\"table-answers table\">\r\n");
#nullable restore
#line 45 "/Views/Exam/Q/Q2.cshtml"
                         // One row per choice with zero-based index c; an empty Choices list
                         // leaves the table without rows.
                         for (var c = 0; c < Model.Choices.Count; c++)
                        {
                            // h is the current choice; its Label, ChoiceId and Data feed the row's
                            // cells and checkbox attributes.
                            var h = Model.Choices[c];

#line default
#line hidden
#nullable disable
            WriteLiteral("                            <tr>\r\n                                <td class=\"tdT\"><b class=\"blue\">");
#nullable restore
#line 48 "/Views/Exam/Q/Q2.cshtml"
                                                           Write(h.Label);

#line default
#line hidden
#nullable disable
            WriteLiteral("</b></td>\r\n                                <td>\r\n                                    <div class=\"radio\">\r\n                                        <label style=\"width:100%;\">\r\n                                            <input");
            // Checkbox id joins AnswerId, "_Choice_" and ChoiceId, so AnswerId 15 and ChoiceId 7
            // give "15_Choice_7".
            BeginWriteAttribute("id", " id=\"", 2041, "\"", 2087, 3);
#nullable restore
#line 51 "/Views/Exam/Q/Q2.cshtml"
WriteAttributeValue("", 2046, Model.AnswerId, 2046, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 2063, "_Choice_", 2063, 8, true);
#nullable restore
#line 51 "/Views/Exam/Q/Q2.cshtml"
WriteAttributeValue("", 2071, h.ChoiceId, 2071, 16, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Every checkbox of this question gets the same name, the AnswerId, and they differ
            // only by their value (the ChoiceId).
            BeginWriteAttribute("name", "\r\n                                                   name=\"", 2088, "\"", 2162, 1);
#nullable restore
#line 52 "/Views/Exam/Q/Q2.cshtml"
WriteAttributeValue("", 2147, Model.AnswerId, 2147, 15, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("\r\n                                                   data-id=\"");
#nullable restore
#line 53 "/Views/Exam/Q/Q2.cshtml"
                                                        Write(Model.AnswerId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                   data-no=\"");
#nullable restore
#line 54 "/Views/Exam/Q/Q2.cshtml"
                                                        Write(Model.QNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                   data-ind=\"");
#nullable restore
#line 55 "/Views/Exam/Q/Q2.cshtml"
                                                         Write(Model.AnswerIndex);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                   data-index=\"");
#nullable restore
#line 56 "/Views/Exam/Q/Q2.cshtml"
                                                          // data-index here is the loop position c, not
                                                          // Model.Index; the first choice gets "0".
                                                          Write(c);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                   data-text=\"");
#nullable restore
#line 57 "/Views/Exam/Q/Q2.cshtml"
                                                         Write(h.Data);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                   ");
#nullable restore
#line 58 "/Views/Exam/Q/Q2.cshtml"
                                              // A choice is pre-checked only when its Data equals
                                              // AnswerText by ordinal, case-sensitive string
                                              // comparison; a null AnswerText matches no choice
                                              // unless Data is also null.
                                              Write(Model.AnswerText == h.Data ? "checked='checked'" : "");

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                   type=\"checkbox\" value=\"");
#nullable restore
#line 59 "/Views/Exam/Q/Q2.cshtml"
                                                                      // The checkbox value is the ChoiceId, while the
                                                                      // choice text travels separately in data-text.
                                                                      Write(h.ChoiceId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" class=\"ace\">\r\n                                            <span");
            // The text span id is the checkbox id plus "_lbl", for example "15_Choice_7_lbl".
            BeginWriteAttribute("id", " id=\"", 2812, "\"", 2864, 4);
#nullable restore
#line 60 "/Views/Exam/Q/Q2.cshtml"
WriteAttributeValue("", 2817, Model.AnswerId, 2817, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 2834, "_Choice_", 2834, 8, true);
#nullable restore
#line 60 "/Views/Exam/Q/Q2.cshtml"
WriteAttributeValue("", 2842, h.ChoiceId, 2842, 18, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 2860, "_lbl", 2860, 4, true);
            EndWriteAttribute();
            // Builds "lbl fontlevel-" followed directly by FontLevel with no space, so FontLevel 2
            // yields class="lbl fontlevel-2".
            BeginWriteAttribute("class", " class=\"", 2865, "\"", 2903, 3);
            WriteAttributeValue("", 2873, "lbl", 2873, 3, true);
            WriteAttributeValue(" ", 2876, "fontlevel-", 2877, 11, true);
#nullable restore
#line 60 "/Views/Exam/Q/Q2.cshtml"
WriteAttributeValue("", 2887, Model.FontLevel, 2887, 16, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("> ");
#nullable restore
#line 60 "/Views/Exam/Q/Q2.cshtml"
                                                                                                            // The visible choice text is the same h.Data used
                                                                                                            // for data-text and for the checked comparison.
                                                                                                            Write(h.Data);

#line default
#line hidden
#nullable disable
            WriteLiteral("</span>\r\n                                        </label>\r\n                                    </div>\r\n                                </td>\r\n                            </tr>\r\n");
#nullable restore
#line 65 "/Views/Exam/Q/Q2.cshtml"
                        }

#line default
#line hidden
#nullable disable
            // Closes the table and the nested widget divs opened earlier, ending the card.
            WriteLiteral("                    </table>\r\n                </div>\r\n            </div>\r\n\r\n        </div>\r\n    </div>\r\n</div>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Each RazorInject property is set by the view activator before ExecuteAsync runs; the
        /// private setters keep them read-only to the page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Velvidor.Web.ISessionService SessionService { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Velvidor.ITenancyOptions<global::Velvidor.StudentOptions> StudentOptions { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Velvidor.ITenancyOptions<global::Velvidor.InfoOptions> Info { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Velvidor.ITenancyOptions<global::Velvidor.ThemeOptions> Theme { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Velvidor.ITenancyOptions<global::Velvidor.LayoutOptions> LayoutOptions { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Velvidor.ITenancyOptions<global::Velvidor.StorageOptions> Storage { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Velvidor.ITenancyOptions<global::Velvidor.ClientOptions> Client { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Velvidor.ITenancyOptions<global::Velvidor.CompanyModel> Company { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Localization.IViewLocalizer Localizer { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is typed to AnswerView and supplies the Raw call used for the question body.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Velvidor.Campus.Student.Models.AnswerView> Html { get; private set; }
    }
}
#pragma warning restore 1591
