namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Collections.Generic;

    using JetBrains.Annotations;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// This interface derives only from ITableItemRefBaseViewModel, so it declares no per-region
    /// node collection, unlike the parameter items.
    /// </summary>
    public interface ITableItemRangeAttributeViewModel : ITableItemRefBaseViewModel<ITableItemRefRangeAttribute>
    {
        /// <summary>
        /// Handlers receive a TableItemRefRangeAttributeProperties value wrapped in the generic
        /// EventArgs.
        /// </summary>
        event EventHandler<EventArgs<TableItemRefRangeAttributeProperties>> ItemChanged;

        /// <summary>
        ///     Gets the main index of the item.
        /// </summary>
        /// <value>The main index.</value>
        ushort MainIndex
        {
            // This is a get-only ushort, 0..65535, and cannot be changed through this interface.
            get;
        }

        /// <summary>
        ///     Gets the sub index of the item.
        /// </summary>
        /// <value>The sub index.</value>
        ushort SubIndex
        {
            // This is a get-only ushort, 0..65535, like MainIndex.
            get;
        }

        /// <summary>
        ///     Gets a value indicating whether this item is a sub-item (of an item with sub-items like a lace main item).
        /// </summary>
        /// <value><c>true</c> if this item is a sub-item; otherwise, <c>false</c>.</value>
        bool IsSubItem
        {
            get;
        }

        /// <summary>
        ///     Gets or sets the item color.
        /// </summary>
        /// <value>The color.</value>
        [NotNull]
        DataColor ItemColor
        {
            // The [NotNull] attribute covers both directions: the getter must not return null and
            // the setter must not be given null.
            get; set;
        }

        /// <summary>
        ///     Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [NotNull]
        string Description
        {
            // The [NotNull] attribute means null is outside the contract for both reading and
            // writing.
            get; set;
        }

        /// <summary>
        ///     Gets or sets the target row kind.
        /// </summary>
        /// <value>The target row kind.</value>
        TargetRowKind TargetRowKind
        {
            get; set;
        }

        /// <summary>
        ///     Gets or sets the first specific row element.
        /// </summary>
        /// <value>The first specific element.</value>
        ushort FirstSpecificRow
        {
            // Both row bounds are plain ushorts (0..65535). Nothing in this interface keeps
            // FirstSpecificRow at or below LastSpecificRow.
            get; set;
        }

        /// <summary>
        ///     Gets or sets the last specific row element.
        /// </summary>
        /// <value>The last specific element.</value>
        ushort LastSpecificRow
        {
            get; set;
        }

        /// <summary>
        ///     Gets or sets the collection with all row ranges.
        /// </summary>
        /// <value>All row ranges.</value>
        Range<ushort>[] SpecificRows
        {
            // The rows are exposed as a mutable array, so changes made to its elements do not go
            // through the setter. This property carries no [NotNull].
            get; set;
        }

        /// <summary>
        ///     Gets or sets the color key.
        /// </summary>
        /// <value>The color key.</value>
        Key16 ColorKey
        {
            get; set;
        }

        /// <summary>
        ///     Gets or sets the fill element.
        /// </summary>
        /// <value>The fill element.</value>
        UnionKeyOrId FillElement
        {
            get; set;
        }

        /// <summary>
        ///     Gets or sets the knitting range type key.
        /// </summary>
        /// <value>The knitting range type key.</value>
        Key16 KnittingRangeTypeKey
        {
            get; set;
        }

        /// <inheritdoc />
        [NotNull]
        IEnumerable<IControlDataBaseRw> ControlDataValues
        {
            // The values are a get-only IEnumerable. This interface changes the entries only
            // through SetControlDataValue, RemoveControlDataValue and ClearAllControlData.
            get;
        }

        /// <inheritdoc />
        void SetControlDataValue([NotNull] IControlDataBaseRw value);

        /// <inheritdoc />
        void RemoveControlDataValue([NotNull] IControlDataBaseRw value);

        /// <inheritdoc />
        void ClearAllControlData();

        /// <summary>
        /// Gets or sets the index of the graphic sort.
        /// </summary>
        /// <value>The index of the graphic sort.</value>
        int ZIndex { get; set; }

        /// <summary>
        /// The event carries both the kind of change and the affected IControlDataBaseRw entry.
        /// </summary>
        event EventHandler<EventArgs<ControlDataChangeType, IControlDataBaseRw>> ControlDataCollectionChanged;
    }
}
