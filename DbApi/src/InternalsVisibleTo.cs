// The start points DbApi's batch-server interface at the server it is given, under the registry key DbApi's
// resources name (the desktop program's install set the registry before DbApi was loaded).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Start")]
