/*
 * Registers the multimedia plugin's runtime, tied to MultimediaPlugin and exposed to COM under a
 * fixed GUID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AutoMate.Plugins.Multimedia.Runtime
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Plugin(DefinedBy = typeof(MultimediaPlugin))]
    [Guid("2FF99847-B2A0-4D61-BC1A-A0FCAFA506FE")]
    public class MultimediaPluginRuntime : Plugins.Runtime.AmRuntime { }
}
