/*
 * Declares a color selection controller that covers several kinds of color. The selection is
 * exposed both as an ITableItemColor and as a Key16, and SelectedColorChanged signals changes to
 * it. The Show flags cover the color kinds and entry options, and HiddenColors takes a list of
 * keys. Init and ResetSelection are the setup and reset calls.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    [System.Runtime.InteropServices.Guid("4F316953-2998-4AFD-A8C6-D7321F88EB1F")]
    public interface IAllColorTypesColorSelectionController : IColorControl
    {
        ITableItemColor SelectedColor { get; set; }

        event EventHandler SelectedColorChanged;

        Key16 SelectedKey { get; set; }

        bool ShowAllYarnCarrier { get; set; }

        bool ShowColorSelection { get; set; }

        bool ShowEmptyColor { get; set; }

        bool ShowMagazineColor { get; set; }

        bool ShowMultiSystemColor { get; set; }

        /// <summary>
        /// Nullable, so besides true and false this option can be left as null.
        /// </summary>
        bool? ShowOnlyUsedItems { get; set; }

        bool ShowPlatingColor { get; set; }

        bool ShowPlatingColorsAsSimpleList { get; set; }

        bool ShowTechnicalColor { get; set; }

        bool ShowYarnCarrierColor { get; set; }

        bool ShowYarnColor { get; set; }

        IList<Key16> HiddenColors { get; set; }

        FrameworkElement View { get; }

        IAllColorTypesColorSelectionViewModel ViewModel { get; }

        void Init();

        void ResetSelection();
    }
}
