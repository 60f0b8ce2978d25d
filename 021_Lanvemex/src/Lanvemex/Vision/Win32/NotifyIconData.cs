using System;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// The data Shell_NotifyIcon takes for the notification-area icon (the Win32 NOTIFYICONDATAW
    /// layout), with the flags of its neighbours IconDataMembers, IconState, NotifyIconVersion and
    /// BalloonFlags.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct NotifyIconData
    {
        public uint cbSize;

        public IntPtr WindowHandle;

        public uint TaskbarIconId;

        public IconDataMembers ValidMembers;

        public uint CallbackMessageId;

        public IntPtr IconHandle;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string ToolTipText;

        public IconState IconState;

        public IconState StateMask;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string BalloonText;

        public uint VersionOrTimeout;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string BalloonTitle;

        public BalloonFlags BalloonFlags;

        public Guid TaskbarIconGuid;

        public IntPtr CustomBalloonIconHandle;
    }
}
