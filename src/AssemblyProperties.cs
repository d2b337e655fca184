/*
 * Declares code-analysis suppressions for the OpcXml namespace and the version constants the
 * assembly uses, with the file version always equal to the assembly version.
 */
using System.Diagnostics.CodeAnalysis;

[assembly: SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes", Scope = "namespace", Target = "OpcXml")]
[assembly: SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Scope = "namespace", Target = "OpcXml")]

// Version information
internal static class AssemblyProperties
{
    public const string AssemblyBranch = "2018.2";
    public const string AssemblyVersion = "5.53.405.1";
    public const string AssemblyFileVersion = AssemblyVersion;
}
