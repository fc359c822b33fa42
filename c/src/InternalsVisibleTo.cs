// The desktop program called the wrapper's internal static functions through the native half of this
// DLL; the start takes its place and calls them directly.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Start")]
[assembly: InternalsVisibleTo("Tests")]
