using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Duplicate Image Finder")]
[assembly: AssemblyDescription("Finds duplicate images")]
[assembly: AssemblyProduct("Duplicate Image Finder")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("DIF.Tests")]
