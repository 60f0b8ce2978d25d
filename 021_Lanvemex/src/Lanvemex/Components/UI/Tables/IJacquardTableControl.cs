/*
 * Contracts for the Jacquard table. The control exposes a view model that holds the ITableJacquard
 * and the state it belongs to. Each item view model wraps a Jacquard item. Each color sequence
 * item links back to that parent, holds a position that the left and right commands and
 * SetPosition act on, and chooses front and rear stitch lengths from the stitch length table view
 * model.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;

namespace Lanvemex.Components.UI.Tables
{
    [Guid("E6F5D56C-9930-47D0-9AAF-FF606A79C175")]
    public interface IJacquardTableControl : ICleanup
    {
        IJacquardTableViewModel ViewModel { get; }
    }

    public interface IJacquardTableViewModel
    {
        ITableJacquard DataSource { get; set; }

        IStateDataBase StateData { get; set; }
    }

    #region IItemViewModel

    public interface IJacquardColorSequenceItemVM : ICleanup, INotifyPropertyChanged
    {
        Key16 ColorIndex { get; set; }

        IJacquardColorSequenceRw ItemRw { get; }

        IJacquardItemVM ParentItem { get; }

        /// <summary>
        /// Position can be set directly or through SetPosition, and PositionChanged reports changes
        /// with a bool argument.
        /// </summary>
        int Position { get; set; }

        event EventHandler<System.EventArgs<bool>> PositionChanged;

        ITableItemStitchLengthViewModel SelectedStitchLengthItemFront { get; set; }

        ITableItemStitchLengthViewModel SelectedStitchLengthItemRear { get; set; }

        /// <summary>
        /// Front and rear stitch lengths are exposed twice: as Key16 values and as selected items
        /// drawn from StitchLengthItems.
        /// </summary>
        Key16 StitchLengthFront { get; set; }

        System.Collections.Generic.IEnumerable<ITableItemStitchLengthViewModel> StitchLengthItems { get; }

        Key16 StitchLengthRear { get; set; }

        ITableStitchLengthViewModel TableStitchLengthViewModel { get; }

        ActionCommand ToLeftCommand { get; }

        ActionCommand ToRightCommand { get; }

        TranslationDictionary Translation { get; }

        void SetPosition(int lowerPosition);
    }

    public interface IJacquardItemVM : ITableDataBaseItemVM
    {
        IJacquardItemViewModel JacquardItemViewModel { get; }
    }

    #endregion
}
