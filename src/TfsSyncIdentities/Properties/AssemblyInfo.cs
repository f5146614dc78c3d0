using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The banner shows the title, file version, copyright and description; each must be present.
[assembly: AssemblyTitle("TfsSyncIdentities")]
[assembly: AssemblyDescription("Asks a Team Foundation Server to synchronize identities now, or shows when that last happened.")]
[assembly: AssemblyProduct("TfsSyncIdentities")]
[assembly: AssemblyCopyright("Copyright © The TfsSyncIdentities authors")]
[assembly: ComVisible(false)]

// The error reporting service knows the tool by this Guid.
[assembly: Guid("3f6c1a52-8d0e-4b7a-9c21-5e4f7d2b8a90")]

// The tests reach the internal analytics classes.
[assembly: InternalsVisibleTo("TfsSyncIdentities.Tests")]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
