/*
 * Renders one single-choice exam question from an AnswerView model as a widget box. The box has a
 * header with hidden AnswerId and AnswerText inputs, a numbered status label and a hidden spinner,
 * followed by the question body and a table with one radio button per choice. ExecuteAsync writes
 * the markup strictly top to bottom, so reordering its Write calls reorders the HTML. Element ids,
 * radio names and data-* attributes are built from Model.AnswerId, Model.QNo, Model.AnswerIndex
 * and Model.Index, which ties each input back to its question. When Model.Progress is set, an
 * extra radio lets the student leave the question blank.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Localization;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Builder;
    using global::Microsoft.AspNetCore.Hosting;
    using global::Microsoft.AspNetCore.Http;
    using global::Microsoft.AspNetCore.Http.Features;
    using global::Microsoft.AspNetCore.Authentication;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Razor.TagHelpers;
    using global::Velvidor;
    using global::Velvidor.Campus.Student.Models;
    #line default

    #line hidden
    #nullable restore
    /// <summary>
    /// Binds this class to the view path /Views/Exam/Q/Q1.cshtml and records SHA256 checksums of
    /// that view and of the shared imports file it depends on.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Exam/Q/Q1.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute("SHA256", "47f1a9f17838323da77c34a1029240ff4209b46ed1fce26988d4a16a8bc281f5", "/Views/Exam/Q/Q1.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute("SHA256", "366f104b42709cb44a33191dd45a2706bc3cb0dfa86c5e8c9435b19217988a10", "/Views/_ViewImports.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Exam_Q_Q1 : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Velvidor.Campus.Student.Models.AnswerView>
    {
        /// <summary>
        /// One static, immutable type="hidden" attribute that both hidden inputs in the header
        /// share; its Value is cast to string and copied into each InputTagHelper's InputTypeName.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "hidden", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Holds the context of whichever tag helper element is currently open; it is replaced on
        /// each Begin and restored on the matching End, so Begin and End calls must stay paired.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// Runs every tag helper registered in the current execution context; one runner instance
        /// serves both hidden inputs.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Lazily creates the scope manager on first use and then returns the same instance, wiring
        /// it to the page's StartTagHelperWritingScope and EndTagHelperWritingScope so that tag
        /// helper output is buffered separately from the main writer.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Reused for both hidden inputs: each element gets a fresh instance from CreateTagHelper
        /// and stores it here, so this field only refers to the helper of the element currently
        /// being built.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.InputTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole question in document order. The C# blocks interleaved with the markup
        /// read the model on every call, so the output depends only on the model values present at
        /// render time.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 2 "/Views/Exam/Q/Q1.cshtml"
  

    // Picks the status label colour. With no AnswerDate the result is "default". With an
    // AnswerDate and a null or empty AnswerText it is "warning", otherwise "info". For example,
    // AnswerDate set and AnswerText "B" gives "info", which later becomes the class "label-info".
    string color = Model.AnswerDate.HasValue ? (string.IsNullOrEmpty(Model.AnswerText) ? "warning" : "info") : "default";

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n<div");
            // Opens the outer div's class attribute. The arguments are the attribute name, its
            // prefix, the prefix offset, the closing quote, the suffix offset and the count of
            // values that follow, here 4: three literal classes and one computed class.
            BeginWriteAttribute("class", " class=\"", 181, "\"", 281, 4);
            WriteAttributeValue("", 189, "widget-box", 189, 10, true);
            WriteAttributeValue(" ", 199, "qtype_1", 200, 8, true);
            WriteAttributeValue(" ", 207, "wquestion", 208, 10, true);
#nullable restore
#line 8 "/Views/Exam/Q/Q1.cshtml"
// Adds the state class. Progress true and Current true give "qu-current", Progress true and
// Current false give "qu", and Progress false gives "qu-show" whatever Current is. The leading " "
// prefix separates it from "wquestion".
WriteAttributeValue(" ", 217, Model.Progress ? (Model.Current ? "qu-current" : "qu") : "qu-show", 218, 63, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Builds the div id as "qu_" followed by AnswerIndex, so an AnswerIndex of 3 gives
            // id="qu_3".
            BeginWriteAttribute("id", "\r\n     id=\"", 282, "\"", 316, 2);
            WriteAttributeValue("", 293, "qu_", 293, 3, true);
#nullable restore
#line 9 "/Views/Exam/Q/Q1.cshtml"
WriteAttributeValue("", 296, Model.AnswerIndex, 296, 20, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Tags the box with the fixed question type Q1 before the per-question data
            // attributes. Each Write below HTML-encodes its value into the attribute.
            WriteLiteral("\r\n     style=\"background-color: #fff; margin-bottom:10px;\"\r\n     data-qtype=\"Q1\"\r\n     data-id=\"");
#nullable restore
#line 12 "/Views/Exam/Q/Q1.cshtml"
         Write(Model.AnswerId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n     data-no=\"");
#nullable restore
#line 13 "/Views/Exam/Q/Q1.cshtml"
         Write(Model.QNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n     data-ind=\"");
#nullable restore
#line 14 "/Views/Exam/Q/Q1.cshtml"
          Write(Model.AnswerIndex);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n     data-index=\"");
#nullable restore
#line 15 "/Views/Exam/Q/Q1.cshtml"
           // data-index on the outer div carries Model.Index, whereas the choice radios further
           // down carry their own loop position in the same attribute name.
           Write(Model.Index);

#line default
#line hidden
#nullable disable
            WriteLiteral("\">\r\n    <div class=\"widget-header widget-header-flat\">\r\n        <h5 class=\"widget-title\">\r\n            ");
            // Opens a self-closing input element for the tag helper. The empty async body means
            // the element has no child content, and the string argument identifies this element
            // uniquely within the view.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("input", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "47f1a9f17838323da77c34a1029240ff4209b46ed1fce26988d4a16a8bc281f510461", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.InputTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.InputTypeName = (string)__tagHelperAttribute_0.Value;
#nullable restore
#line 18 "/Views/Exam/Q/Q1.cshtml"
               // Binds the first hidden input to AnswerId, so the InputTagHelper derives the
               // input's name, id and value from that model property.
               __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.For = ModelExpressionProvider.CreateModelExpression(ViewData, __model => __model.AnswerId);

#line default
#line hidden
#nullable disable
            // Records type and asp-for as tag helper attributes on the context. The runner and
            // output then know about them even though the helper has already received the values
            // directly.
            __tagHelperExecutionContext.AddTagHelperAttribute("type", __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.InputTypeName, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            __tagHelperExecutionContext.AddTagHelperAttribute("asp-for", __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.For, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // Fills the content from the element body only when no tag helper has changed it, so
            // any content a helper produced is not overwritten.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Closes this element's scope, which restores the previous execution context before
            // the next element is opened.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n            ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("input", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "47f1a9f17838323da77c34a1029240ff4209b46ed1fce26988d4a16a8bc281f512150", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.InputTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.InputTypeName = (string)__tagHelperAttribute_0.Value;
#nullable restore
#line 19 "/Views/Exam/Q/Q1.cshtml"
               // Binds the second hidden input to AnswerText the same way, so the current answer
               // text travels with the form next to AnswerId.
               __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.For = ModelExpressionProvider.CreateModelExpression(ViewData, __model => __model.AnswerText);

#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext.AddTagHelperAttribute("type", __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.InputTypeName, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            __tagHelperExecutionContext.AddTagHelperAttribute("asp-for", __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper.For, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n            <span");
            // Gives the number label the id AnswerId followed by "_no"; for AnswerId 42 this is
            // "42_no".
            BeginWriteAttribute("id", " id=\"", 745, "\"", 770, 2);
#nullable restore
#line 20 "/Views/Exam/Q/Q1.cshtml"
WriteAttributeValue("", 750, Model.AnswerId, 750, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 767, "_no", 767, 3, true);
            EndWriteAttribute();
            // Forms the label class from "label", then " label-" and the colour from the top of
            // the method, which gives for example "label label-warning". The colour part has an
            // empty prefix so it joins "label-" directly.
            BeginWriteAttribute("class", " class=\"", 771, "\"", 797, 3);
            WriteAttributeValue("", 779, "label", 779, 5, true);
            WriteAttributeValue(" ", 784, "label-", 785, 7, true);
#nullable restore
#line 20 "/Views/Exam/Q/Q1.cshtml"
WriteAttributeValue("", 791, color, 791, 6, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                ");
#nullable restore
#line 21 "/Views/Exam/Q/Q1.cshtml"
           Write(Model.AnswerIndex);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n            </span>\r\n            <span class=\"loading ml-2\" style=\"display:none;\"");
            // The spinner span starts with display:none and gets the id AnswerId followed by
            // "_loading", for example "42_loading", so it can be found per question.
            BeginWriteAttribute("id", " id=\"", 918, "\"", 948, 2);
#nullable restore
#line 23 "/Views/Exam/Q/Q1.cshtml"
WriteAttributeValue("", 923, Model.AnswerId, 923, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 940, "_loading", 940, 8, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n                <i class=\"ace-icon fa fa-spinner fa-spin orange bigger-125\"></i> Cevap Gönderiliyor\r\n            </span>\r\n        </h5>\r\n        <div class=\"widget-toolbar\">\r\n            [");
#nullable restore
#line 28 "/Views/Exam/Q/Q1.cshtml"
         Write(Model.AnswerId);

#line default
#line hidden
#nullable disable
            // After the toolbar shows the AnswerId in brackets, the body section opens with a
            // fixed minimum height for the question text and choices.
            WriteLiteral("]\r\n        </div>\r\n       \r\n    </div>\r\n    <div class=\"widget-body\" style=\"border: 1px solid #CCC;\">\r\n        <div class=\"widget-main no-padding\" style=\"min-height:300px;\">\r\n            <div>\r\n                <div class=\"well\" style=\"margin-bottom:0px;padding: 8px;\">\r\n                    ");
#nullable restore
#line 36 "/Views/Exam/Q/Q1.cshtml"
               // Html.Raw writes Model.Body without HTML encoding, so any markup stored in the
               // body is rendered as HTML rather than shown as text.
               Write(Html.Raw(Model.Body));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                </div>\r\n                <div class=\"clearfix\">\r\n                    <table style=\"width:100%;margin-left: 10px !important;\" class=\"table-answers table\">\r\n");
#nullable restore
#line 39 "/Views/Exam/Q/Q1.cshtml"
                         // Emits one table row per choice in list order. An empty Choices list
                         // produces no rows, and a null Choices throws a NullReferenceException
                         // when Count is read.
                         for (int i = 0; i < Model.Choices.Count; i++)
                        {
                            ChoiceView item = Model.Choices[i];

#line default
#line hidden
#nullable disable
            WriteLiteral("                            <tr>\r\n                                <td class=\"tdT\"><b class=\"blue\">");
#nullable restore
#line 42 "/Views/Exam/Q/Q1.cshtml"
                                                            // Passes the 1-based position to ToLabel, so the
                                                            // first choice is labelled from 1 rather than from
                                                            // the loop's 0.
                                                            Write((i + 1).ToLabel(true));

#line default
#line hidden
#nullable disable
            WriteLiteral("</b></td>\r\n                                <td>\r\n                                    <div class=\"radio\">\r\n                                        <label style=\"width:100%;\">\r\n                                            <input");
            // Radio id is AnswerId, "_Choice_" and the choice's ChoiceId; AnswerId 42 with
            // ChoiceId 7 gives "42_Choice_7".
            BeginWriteAttribute("id", " id=\"", 2142, "\"", 2188, 3);
#nullable restore
#line 45 "/Views/Exam/Q/Q1.cshtml"
WriteAttributeValue("", 2147, Model.AnswerId, 2147, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 2164, "_Choice_", 2164, 8, true);
#nullable restore
#line 45 "/Views/Exam/Q/Q1.cshtml"
WriteAttributeValue("", 2172, item.ChoiceId, 2172, 16, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Every choice radio and the blank-answer radio share AnswerId as their name. The
            // browser therefore treats them as one group and allows only one of them to be
            // selected per question.
            BeginWriteAttribute("name", "\r\n                                                   name=\"", 2189, "\"", 2263, 1);
#nullable restore
#line 46 "/Views/Exam/Q/Q1.cshtml"
WriteAttributeValue("", 2248, Model.AnswerId, 2248, 15, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("\r\n                                                   data-id=\"");
#nullable restore
#line 47 "/Views/Exam/Q/Q1.cshtml"
                                                        Write(Model.AnswerId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                   data-no=\"");
#nullable restore
#line 48 "/Views/Exam/Q/Q1.cshtml"
                                                        Write(Model.QNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                   data-ind=\"");
#nullable restore
#line 49 "/Views/Exam/Q/Q1.cshtml"
                                                        Write(Model.AnswerIndex);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                   data-index=\"");
#nullable restore
#line 50 "/Views/Exam/Q/Q1.cshtml"
                                                         // Unlike the outer div, data-index here is the
                                                         // 0-based loop position i of this choice.
                                                         Write(i);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                   data-text=\"");
#nullable restore
#line 51 "/Views/Exam/Q/Q1.cshtml"
                                                         // data-text carries the choice's Data, while the
                                                         // radio's value further down carries its ChoiceId.
                                                         Write(item.Data);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                   ");
#nullable restore
#line 52 "/Views/Exam/Q/Q1.cshtml"
                                               // Marks this radio checked when the saved AnswerText
                                               // equals the choice's Data exactly, using ordinal
                                               // string equality. If two choices have the same
                                               // Data, both rows receive the checked attribute.
                                               Write(Model.AnswerText == item.Data ? "checked='checked'" : "");

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                   type=\"radio\" value=\"");
#nullable restore
#line 53 "/Views/Exam/Q/Q1.cshtml"
                                                                   Write(item.ChoiceId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" class=\"ace answer\">\r\n                                            <span");
            // The visible label span has the radio's id with "_lbl" appended, for example
            // "42_Choice_7_lbl".
            BeginWriteAttribute("id", " id=\"", 2917, "\"", 2969, 4);
#nullable restore
#line 54 "/Views/Exam/Q/Q1.cshtml"
WriteAttributeValue("", 2922, Model.AnswerId, 2922, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 2939, "_Choice_", 2939, 8, true);
#nullable restore
#line 54 "/Views/Exam/Q/Q1.cshtml"
WriteAttributeValue("", 2947, item.ChoiceId, 2947, 18, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 2965, "_lbl", 2965, 4, true);
            EndWriteAttribute();
            // The label class is "lbl fontlevel-" followed by FontLevel; a FontLevel of 2 gives
            // "lbl fontlevel-2".
            BeginWriteAttribute("class", " class=\"", 2970, "\"", 3008, 3);
            WriteAttributeValue("", 2978, "lbl", 2978, 3, true);
            WriteAttributeValue(" ", 2981, "fontlevel-", 2982, 11, true);
#nullable restore
#line 54 "/Views/Exam/Q/Q1.cshtml"
WriteAttributeValue("", 2992, Model.FontLevel, 2992, 16, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("> ");
#nullable restore
#line 54 "/Views/Exam/Q/Q1.cshtml"
                                                                                                                 Write(item.Data);

#line default
#line hidden
#nullable disable
            WriteLiteral("</span>\r\n                                        </label>\r\n                                    </div>\r\n                                </td>\r\n                            </tr>\r\n");
#nullable restore
#line 59 "/Views/Exam/Q/Q1.cshtml"
                        }

                        // The blank-answer footer is written only while Progress is true, so when
                        // Progress is false only the real choices are shown.
                        if (Model.Progress)
                        {

#line default
#line hidden
#nullable disable
            WriteLiteral("                            <tfoot>\r\n                                <tr>\r\n                                    <td colspan=\"2\" style=\"border:none; padding-right:10px;\">\r\n                                        <div class=\"radio\">\r\n                                            <label style=\"width:100%;\">\r\n                                                <input");
            // The blank option's id is AnswerId followed by "_Choice_Empty", so it cannot collide
            // with an id built from a ChoiceId unless a ChoiceId is itself "Empty".
            BeginWriteAttribute("id", " id=\"", 3658, "\"", 3693, 2);
#nullable restore
#line 66 "/Views/Exam/Q/Q1.cshtml"
WriteAttributeValue("", 3663, Model.AnswerId, 3663, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3680, "_Choice_Empty", 3680, 13, true);
            EndWriteAttribute();
            BeginWriteAttribute("name", "\r\n                                                       name=\"", 3694, "\"", 3772, 1);
#nullable restore
#line 67 "/Views/Exam/Q/Q1.cshtml"
WriteAttributeValue("", 3757, Model.AnswerId, 3757, 15, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("\r\n                                                       data-id=\"");
#nullable restore
#line 68 "/Views/Exam/Q/Q1.cshtml"
                                                            Write(Model.AnswerId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                       data-no=\"");
#nullable restore
#line 69 "/Views/Exam/Q/Q1.cshtml"
                                                            Write(Model.QNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                       data-ind=\"");
#nullable restore
#line 70 "/Views/Exam/Q/Q1.cshtml"
                                                            Write(Model.AnswerIndex);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                       data-index=\"");
#nullable restore
#line 71 "/Views/Exam/Q/Q1.cshtml"
                                                             // The blank option reuses Model.Index for
                                                             // data-index, as the outer div does, rather than a
                                                             // choice position, and its data-text is left empty.
                                                             Write(Model.Index);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\r\n                                                       data-text=\"\"\r\n                                                       ");
#nullable restore
#line 73 "/Views/Exam/Q/Q1.cshtml"
                                                  // Pre-checks the blank option only when an answer
                                                  // date exists and ChoiceIds is null or empty. This
                                                  // test uses ChoiceIds, while the label colour above
                                                  // tests AnswerText.
                                                  Write(Model.AnswerDate.HasValue && string.IsNullOrEmpty(Model.ChoiceIds) ? "checked='checked'" : "");

#line default
#line hidden
#nullable disable
            // The blank option submits an empty value and carries the class answer_empty in
            // addition to answer, which sets it apart from the real choices.
            WriteLiteral("\r\n                                                       type=\"radio\" value=\"\" class=\"ace answer_empty answer\">\r\n                                                <span");
            BeginWriteAttribute("id", " id=\"", 4488, "\"", 4527, 2);
#nullable restore
#line 75 "/Views/Exam/Q/Q1.cshtml"
WriteAttributeValue("", 4493, Model.AnswerId, 4493, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 4510, "_Choice_Empty_lbl", 4510, 17, true);
            EndWriteAttribute();
            WriteLiteral("\r\n                                                      class=\"lbl\">\r\n                                                    Bu soruyu boş bırakmak istiyorum\r\n                                                </span>\r\n                                            </label>\r\n                                        </div>\r\n                                    </td>\r\n                                </tr>\r\n                            </tfoot>\r\n");
#nullable restore
#line 86 "/Views/Exam/Q/Q1.cshtml"
                        }

#line default
#line hidden
#nullable disable
            // Closes the table, the body containers and the outer widget div opened at the top of
            // the method.
            WriteLiteral("\r\n                    </table>\r\n                </div>\r\n            </div>\r\n\r\n        </div>\r\n    </div>\r\n</div>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The properties below are filled by dependency injection when the page is activated,
        /// before ExecuteAsync runs. ExecuteAsync itself reads ModelExpressionProvider for the two
        /// asp-for bindings and Html for the raw body.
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
        /// <summary>
        /// Turns the lambdas for AnswerId and AnswerText into model expressions against ViewData,
        /// which is how the hidden inputs obtain their names and values.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Typed to AnswerView so that it matches the page model; ExecuteAsync uses it only to
        /// write the question body through Raw.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Velvidor.Campus.Student.Models.AnswerView> Html { get; private set; }
    }
}
#pragma warning restore 1591
