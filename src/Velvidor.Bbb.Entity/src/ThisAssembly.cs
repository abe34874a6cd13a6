/// <summary>
/// Nerdbank.GitVersioning generates this class at build time, so hand edits are replaced on the
/// next build; version changes belong in its version settings. Each value is a compile-time
/// constant except GitCommitDate, which is static readonly because a DateTime cannot be const.
/// IsPrerelease matches the "-beta" tag in AssemblyInformationalVersion, and the text after "+" is
/// the start of GitCommitId. The class is internal, so each assembly sees only its own copy.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.2.31.56335")]
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
    /// <summary>
    /// The version of the assembly (such as the AssemblyVersion property).
    /// </summary>
    internal const string AssemblyVersion = "1.0.0.0";

    /// <summary>
    /// The version of the assembly used for the AssemblyFileVersion attribute.
    /// </summary>
    internal const string AssemblyFileVersion = "1.0.23.39752";

    /// <summary>
    /// The version of the assembly used for the AssemblyInformationalVersion attribute.
    /// </summary>
    internal const string AssemblyInformationalVersion = "1.0.23-beta+489b7b93b4";

    /// <summary>
    /// The simple name of the assembly (the name of the .csproj file).
    /// </summary>
    internal const string AssemblyName = "Velvidor.Bbb.Entity";

    /// <summary>
    /// The title of the assembly, if set.
    /// </summary>
    internal const string AssemblyTitle = "Velvidor.Bbb.Entity";

    /// <summary>
    /// The configuration for this build (e.g. Debug or Release).
    /// </summary>
    internal const string AssemblyConfiguration = "Release";

    /// <summary>
    /// The Git source identifier (40 hex chars) for the commit represented by this build.
    /// </summary>
    internal const string GitCommitId = "489b7b93b4c2371c0c93985c5f562db6226806ef";

    /// <summary>
    /// The Git commit date for this build (if known).
    /// </summary>
    internal static readonly global::System.DateTime GitCommitDate = new global::System.DateTime(637313196820000000, global::System.DateTimeKind.Utc);

    /// <summary>
    /// Whether this build is a public release.
    /// </summary>
    internal const bool IsPublicRelease = true;

    /// <summary>
    /// Whether the version of this build carries a prerelease tag.
    /// </summary>
    internal const bool IsPrerelease = true;

    /// <summary>
    /// The root namespace of the assembly.
    /// </summary>
    internal const string RootNamespace = "Velvidor.Bbb.Entity";
}
