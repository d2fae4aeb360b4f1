using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("局域网助手")]
[assembly: AssemblyProduct("局域网助手")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
