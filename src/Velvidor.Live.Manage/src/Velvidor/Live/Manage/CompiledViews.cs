using Microsoft.AspNetCore.Razor.Hosting;

// The first commit's generated view classes, served at the paths their metadata names (the views compiled from
// .cshtml sources get these lines from the Razor build).
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views__ViewImports), "mvc.1.0.view", "/Views/_ViewImports.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views__ViewStart), "mvc.1.0.view", "/Views/_ViewStart.cshtml")]
