/*
 * Declares a dialog call that takes an array of region names and returns a bool array of selection
 * flags through an out parameter.
 */
using System;

namespace Lanvemex.Components.UI.UserControls
{
    [System.Runtime.InteropServices.Guid("9308520D-8A9A-44B4-96A0-AEDF63C8370A")]
    public interface IRegionSelector
    {
        void RunSelectionDialog(string[] regionNames, out bool[] isSelected);
    }
}
