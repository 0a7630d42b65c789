using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("VellaDor")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

// COM-visible so that registration (regasm /codebase) exposes SwAddin and AddinControlContainer,
// which the host creates by class id and by ProgId.
[assembly: ComVisible(true)]
[assembly: Guid("35E9BABB-A3E1-4534-940B-CADDA0B7FC10")]
