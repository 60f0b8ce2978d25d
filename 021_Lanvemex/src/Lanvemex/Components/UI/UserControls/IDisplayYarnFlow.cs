/*
 * Declares a single call that creates a window from one untyped data object.
 */
using System;

namespace Lanvemex.Components.UI.UserControls
{
    [System.Runtime.InteropServices.Guid("63BE0C19-23A1-4DC7-9BF1-98C9FDB7A488")]
    public interface IDisplayYarnFlow
    {
        void CreateWindow(object data);
    }
}
