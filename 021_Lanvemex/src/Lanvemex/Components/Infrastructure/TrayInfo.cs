/*
 * Estimates a screen point near the notification area by asking the shell which edge the taskbar
 * is docked to and reading the primary work area from the system. GetTrayLocation creates an
 * AppBarTaskBar, calls Set to fill its app-bar data, then combines Position with the work-area
 * rectangle from Location. Set must run before Position is read, and it throws COMException when
 * the taskbar window is missing or the shell query fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanvemex.Components.Infrastructure
{
    public static class TrayInfo
    {
        /// <summary>
        ///     Gets a point near the notification area, derived from the work area and the edge the taskbar is docked to.
        /// </summary>
        public static ApiPoint GetTrayLocation()
        {
            var at = new AppBarTaskBar();
            // Set throws when no taskbar window exists, and this method lets that COMException
            // reach its caller.
            at.Set();

            var barLocation = at.Location;

            var x = 0;
            var y = 0;

            // The work area excludes the taskbar, so each case yields a corner of the usable area
            // next to the bar. For a bottom taskbar on a 1920x1080 screen with a 40-pixel bar, the
            // work area runs from 0,0 to 1920,1040 and the result is (1920, 1040). For a left
            // dock, x is the work area's left edge plus 40. An edge value outside 0..3 leaves the
            // point at (0, 0).
            switch (at.Position)
            {
                case AppBarTaskBar.Dock.Left:
                    x = barLocation.Left + 40;
                    y = barLocation.Bottom;
                    break;
                case AppBarTaskBar.Dock.Top:
                    x = barLocation.Right;
                    y = barLocation.Bottom;
                    break;
                case AppBarTaskBar.Dock.Right:
                    x = barLocation.Right;
                    y = barLocation.Bottom;
                    break;
                case AppBarTaskBar.Dock.Bottom:
                    x = barLocation.Right;
                    y = barLocation.Bottom;
                    break;
            }

            return new ApiPoint
            {
                X = x,
                Y = y,
            };
        }

        internal sealed class AppBarTaskBar
        {
            public enum Dock
            {
                Undefined = -1,
                Left = 0,
                Top = 1,
                Right = 2,
                Bottom = 3,
            }

            const int ABE_BOTTOM = 3;
            const int ABE_LEFT = 0;
            const int ABM_GETTASKBARPOS = 5;
            const int ABS_AUTOHIDE = 0x01;
            const int ABS_ALWAYSONTOP = 0x02;
            const uint SPI_GETWORKAREA = 0x30;
            /// <summary>
            /// Filled by Set. Until then uEdge is zero, so Position reports Left.
            /// </summary>
            ZAppBarData appBarData;

            struct RECT
            {
                public int left, top, right, bottom;
            }

            /// <summary>
            /// Mirrors the Win32 APPBARDATA layout passed to SHAppBarMessage, so the field order
            /// and sizes must not change.
            /// </summary>
            struct ZAppBarData
            {
                public uint cbSize;
                public IntPtr hWnd;
                public uint uCallbackMessage;
                public uint uEdge;
                public RECT rc;
                public int lParam;
            }

            [global::System.Runtime.InteropServices.DllImport("user32.dll")]
            static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

            [global::System.Runtime.InteropServices.DllImport("shell32.dll")]
            static extern uint SHAppBarMessage(uint dwMessage, ref ZAppBarData pData);

            [global::System.Runtime.InteropServices.DllImport("User32.dll")]
            static extern int SystemParametersInfo(uint uiAction, uint uiParam, IntPtr pvParam, uint fWinIni);

            public Rectangle Location
            {
                get
                {
                    var rect = new RECT();
                    // The rectangle goes through unmanaged memory because SystemParametersInfo
                    // writes into a raw pointer.
                    var rectPtr = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(global::System.Runtime.InteropServices.Marshal.SizeOf(rect));
                    var result = SystemParametersInfo(SPI_GETWORKAREA, 0, rectPtr, 0);
                    rect = (RECT)global::System.Runtime.InteropServices.Marshal.PtrToStructure(rectPtr, rect.GetType());
                    // Only a return value of 1 counts as success, and any other value yields an
                    // empty rectangle. The Win32 edges are converted to a width and a height.
                    if (result == 1)
                    {
                        global::System.Runtime.InteropServices.Marshal.FreeHGlobal(rectPtr);
                        return new Rectangle(rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top);
                    }
                    return new Rectangle(0, 0, 0, 0);
                }
            }

            public void Set(string lpClassName, string lpWindowName)
            {
                appBarData = new ZAppBarData();
                // cbSize must hold the structure size before the shell is queried.
                appBarData.cbSize = (uint)global::System.Runtime.InteropServices.Marshal.SizeOf(appBarData);

                var hWnd = FindWindow(lpClassName, lpWindowName);

                if (hWnd != IntPtr.Zero)
                {
                    // ABM_GETTASKBARPOS fills uEdge and rc with the taskbar's docking edge and
                    // bounds.
                    var uResult = SHAppBarMessage(ABM_GETTASKBARPOS, ref appBarData);
                    if ((int)uResult != 1)
                    {
                        throw new global::System.Runtime.InteropServices.COMException(@"Konnte AppBar-Informationen nicht erhalten.");
                    }
                }
                else
                {
                    // no dock found
                    throw new global::System.Runtime.InteropServices.COMException(@"Konnte Taskbar nicht finden.");
                }
            }

            public void Set()
            {
                Set("Shell_TrayWnd", null);
            }

            public Dock Position
            {
                get { return (Dock)appBarData.uEdge; }
            }
        }
    }
}
