/*
 * Declares an M1 module import button controller that works on a settable IFatFolder, has a
 * settable CanAddM1Folder flag, and raises M1ModuleImported with an IFatSubstitute.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.IO.KnittingElements;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("0D35E6D7-C3ED-48D5-B8EB-2FDC95F220C3")]
    public interface IM1ModuleImportButtonController : ICleanup
    {
        IFatFolder FatFolder { get; set; }

        FrameworkElement View { get; }

        bool CanAddM1Folder { get; set; }

        event EventHandler<IFatSubstitute> M1ModuleImported;
    }
}
