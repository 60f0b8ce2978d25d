// Stand-in for the managed CmdManager of the native library, the monitor's command library that
// DataManager loads from Lanvemex.Components.Native.Library.dll. The monitor program it talks to is
// not here: "String" hands back no window handle, so DataManager goes on to the licence connection.
using System;

namespace Lanvemex.Components.Native.Library
{
    public class CmdManager
    {
        public IntPtr String(object p0, object p1, object p2)
        {
            return IntPtr.Zero;
        }
    }
}
