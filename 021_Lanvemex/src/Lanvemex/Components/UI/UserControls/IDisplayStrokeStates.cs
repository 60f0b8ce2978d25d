/*
 * Declares a single call that creates a window from two untyped state objects, an optim one and a
 * technic one.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System;

    [System.Runtime.InteropServices.Guid("6C9D1C22-0725-46EE-82F0-CF229F29D83F")]
    public interface IDisplayStrokeStates
    {
        void CreateWindow(object optimStateData, object technicStateData);
    }
}
