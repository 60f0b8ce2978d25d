using System.Runtime.InteropServices;

namespace Lanvemex.Components.Infrastructure
{
    /// <remarks>
    /// This structure is NOT XTerminal-relevant.
    /// </remarks>
    [StructLayout(LayoutKind.Sequential)]
    public struct ApiPoint
    {
        public int X;
        public int Y;
    }
}
