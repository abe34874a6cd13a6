using Microsoft.AspNetCore.Razor.Hosting;

// 041's view classes, compiled from .cshtml files that are not in the tree, served as the views of their identifiers.
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_Exam_Q_Q1), "mvc.1.0.view", "/Views/Exam/Q/Q1.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_Exam_Q_Q2), "mvc.1.0.view", "/Views/Exam/Q/Q2.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_Content_TemplateLite), "mvc.1.0.view", "/Views/Content/TemplateLite.cshtml")]
