/*
 * Declares a setup selection controller: the existing table kinds are pushed in through a setter
 * only, and the selected kinds are read back as an array.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using System.Windows;

    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;

    [System.Runtime.InteropServices.Guid("88990370-09CE-4472-BD51-BD7A82FF56C4")]
    public interface ISetupSelectionController : ICleanup
    {
        FrameworkElement View { get; }

        TableKind[] ExistingTableKinds { set; }

        TableKind[] SelectedTableKinds { get; }
    }
}
