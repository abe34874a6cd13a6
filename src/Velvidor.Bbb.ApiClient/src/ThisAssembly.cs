#pragma warning disable 1591

namespace Velvidor.Bbb.ApiClient {
    using System;
    
    
    /// <summary>
    /// Generated at build time by Nerdbank.GitVersioning, and the values change with each commit.
    /// Hand edits are lost on the next build.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Nerdbank.GitVersioning.Tasks", "3.2.31.56335")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    internal static class ThisAssembly {
        
        /// <summary>
        /// The version portion of the System.Reflection.AssemblyVersionAttribute
        /// </summary>
        internal const string AssemblyVersion = "1.0.0.0";
        
        /// <summary>
        /// The value of the System.Reflection.AssemblyFileVersionAttribute
        /// </summary>
        internal const string AssemblyFileVersion = "1.0.23.39752";
        
        /// <summary>
        /// The value of the System.Reflection.AssemblyInformationalVersionAttribute
        /// </summary>
        internal const string AssemblyInformationalVersion = "1.0.23-beta+489b7b93b4";
        
        /// <summary>
        /// The value of the System.Reflection.AssemblyName
        /// </summary>
        internal const string AssemblyName = "Velvidor.Bbb.ApiClient";
        
        /// <summary>
        /// The value of the System.Reflection.AssemblyTitleAttribute
        /// </summary>
        internal const string AssemblyTitle = "Velvidor.Bbb.ApiClient";
        
        /// <summary>
        /// The value of the configuration: Debug or Release
        /// </summary>
        internal const string AssemblyConfiguration = "Release";
        
        /// <summary>
        /// The full git commit hash of the latest commit when the build occurred.
        /// </summary>
        internal const string GitCommitId = "489b7b93b4c2371c0c93985c5f562db6226806ef";
        
        /// <summary>
        /// Ticks count 100-nanosecond intervals from 0001-01-01, marked Utc, so the value stays the
        /// same whatever the machine's time zone. Use readonly rather than const because DateTime
        /// cannot be a compile-time constant.
        /// </summary>
        internal static readonly System.DateTime GitCommitDate = new System.DateTime(637313196820000000L, System.DateTimeKind.Utc);
        
        /// <summary>
        /// True when the build came from a branch configured as a public release. Together with
        /// IsPrerelease, this explains the "-beta" suffix and the commit suffix in
        /// AssemblyInformationalVersion.
        /// </summary>
        internal const bool IsPublicRelease = true;
        
        /// <summary>
        /// True if this is a prerelease.
        /// </summary>
        internal const bool IsPrerelease = true;
        
        /// <summary>
        /// The root namespace of the assembly.
        /// </summary>
        internal const string RootNamespace = "Velvidor.Bbb.ApiClient";
    }
}
#pragma warning restore 1591
