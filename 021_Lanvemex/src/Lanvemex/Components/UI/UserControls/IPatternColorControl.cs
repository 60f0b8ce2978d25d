/*
 * Extends IColorControl with three settable flags, one each for yarn, magazine and technical
 * colors.
 */
using Lanvemex.Components.Data;
using System;

namespace Lanvemex.Components.UI.UserControls
{
    [System.Runtime.InteropServices.Guid("E050A441-FDDD-43A6-934E-C613E3DEB076")]
    public interface IPatternColorControl : IColorControl
    {
        bool ShowYarnColor { get; set; }
        bool ShowMagazineColor { get; set; }
        bool ShowTechnicalColor { get; set; }
    }
}
