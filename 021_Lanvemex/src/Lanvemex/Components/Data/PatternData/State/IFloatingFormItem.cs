using System.Windows;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// A form placed freely in a design region, anchored at a column and row.
    /// </summary>
    public interface IFloatingFormItem : IDataContract
    {
        /// <summary>
        /// Design region this form belongs to.
        /// </summary>
        IDesignRegionData SourceRegion { get; }

        /// <summary>
        /// Single shape key of this form.
        /// </summary>
        Key16 SingleShapeKey { get; }

        /// <summary>
        /// Pattern element of the form. It is settable.
        /// </summary>
        IPatternElementData Form { get; set; }

        /// <summary>
        /// 0 based iff a cell is hit, otherwise -1
        /// </summary>
        int ColumnIndexOfAnchor { get; }

        /// <summary>
        /// 0 based iff a cell is hit, otherwise -1
        /// </summary>
        int RowIndexOfAnchor { get; }

        /// <summary>
        /// Column of the anchor. ColumnIndexOfAnchor is -1 when no cell is hit.
        /// </summary>
        IColumnData ColumnOfAnchor { get; }

        /// <summary>
        /// Row of the anchor. RowIndexOfAnchor is -1 when no cell is hit.
        /// </summary>
        IRowData RowOfAnchor { get; }

        /// <summary>
        /// Sets the anchor from a column and a row.
        /// </summary>
        void SetLocation(IColumnData column, IRowData row);

        /// <summary>
        /// 0 based with bits iff column is lhs of a cell.
        /// </summary>
        Position<int> LeftBottomFormLocation { get; }

        /// <summary>
        /// 0 based value in 64th of a needle to the middle of the row the form was anchored to.
        /// </summary>
        int MiddleOfBaseRow { get; }

        /// <summary>
        /// Cause when it is created the place is not known.
        /// </summary>
        bool IsFadeoutKnittingElementsAtBorder { get; set; }

        /// <summary>
        /// Gets or sets whether the form's source lies in the current selection, where the floating
        /// form updater also fills the connection areas of the modules (kept as set).
        /// </summary>
        bool IsFormSourceInSelection { get; set; }
    }
}
