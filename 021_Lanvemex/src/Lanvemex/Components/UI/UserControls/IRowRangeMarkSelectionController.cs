/*
 * Declares row range mark selection. Each group item enumerates row range mark view models and
 * exposes a group item, a settable selected Key16 and HasItems. The controller is seeded with a
 * list of mark keys and, through a setter, with knitting element data. It lists its groups and
 * raises Changed.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System.Collections.Generic;
    using System.Windows;

    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;

    public interface IRowRangeMarkGroupItem : IEnumerable<ITableItemRowRangeMarkViewModel>
    {
        ITableItemRowRangeMarkViewModel GroupItem { get; }

        Key16 SelectedRowRangeMark { get; set; }

        bool HasItems { get; }
    }

    [System.Runtime.InteropServices.Guid("1414BFA3-DB52-425E-BB20-E5793D75929F")]
    public interface IRowRangeMarkSelectionController : ICleanup
    {
        void InitializeRowRangeMarks(IList<Key16> rowRangeMarkKeys);

        FrameworkElement View { get; }

        IKnittingElementData KnittingElementData { set; }

        IEnumerable<IRowRangeMarkGroupItem> RowRangeMarkGroups { get; }

        event EventHandler Changed;
    }
}
