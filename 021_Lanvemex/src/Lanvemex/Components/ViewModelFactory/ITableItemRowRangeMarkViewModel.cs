namespace Lanvemex.Components.ViewModelFactory
{
    using System;

    using JetBrains.Annotations;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// This interface derives only from ITableItemRefBaseViewModel, so it has no nodes and no
    /// IsFavorite or SortIndex.
    /// </summary>
    public interface ITableItemRowRangeMarkViewModel : ITableItemRefBaseViewModel<ITableItemRefRowRangeMark>
    {
        /// <summary>
        /// Handlers receive a TableItemRefRowRangeMarkProperties value wrapped in the generic
        /// EventArgs.
        /// </summary>
        event EventHandler<EventArgs<TableItemRefRowRangeMarkProperties>> ItemChanged;

        /// <summary>
        /// ItemType is get-only here, whereas the racking-correction and reclaiming items expose a
        /// setter for it.
        /// </summary>
        TableItemRowRangeMarkType ItemType
        {
            get;
        }

        /// <summary>Gets the main index of the item.</summary>
        /// <value>The main index.</value>
        ushort MainIndex
        {
            // MainIndex and SubIndex are get-only ushorts in 0..65535.
            get;
        }

        /// <summary>Gets the sub index of the item.</summary>
        /// <value>The sub index.</value>
        ushort SubIndex
        {
            get;
        }

        /// <summary>Gets a value indicating whether this item is a sub-item (of an item with sub-items like a lace main item).</summary>
        /// <value><c>true</c> if this item is a sub-item; otherwise, <c>false</c>.</value>
        bool IsSubItem
        {
            get;
        }

        /// <summary>Gets a value indicating whether this item is a start element.</summary>
        /// <value><c>true</c> if this item is a start element; otherwise, <c>false</c>.</value>
        bool IsStartElementValue
        {
            // All the Is…Value flags are get-only. In this interface only IsEmptyItemPossible can
            // be set.
            get;
        }

        /// <summary>Gets a value indicating whether this item is fixed.</summary>
        /// <value><c>true</c> if this item is fixed; otherwise, <c>false</c>.</value>
        bool IsFixedValue
        {
            get;
        }

        /// <summary>Gets a value indicating whether this item is a GroupHead element.</summary>
        /// <value><c>true</c> if this item is a GroupHead element; otherwise, <c>false</c>.</value>
        // ReSharper disable once UnusedMember.Global
        bool IsGroupHeadValue
        {
            get;
        }

        /// <summary>Gets a value indicating whether this item is a group item element.</summary>
        /// <value><c>true</c> if this item is a group item element; otherwise, <c>false</c>.</value>
        bool IsGroupItemValue
        {
            get;
        }

        /// <summary>Gets or sets the item color.</summary>
        /// <value>The color.</value>
        [NotNull]
        DataColor ItemColor
        {
            // The [NotNull] attribute applies to both the getter and the setter.
            get; set;
        }

        /// <summary>Gets or sets the description.</summary>
        /// <value>The description.</value>
        [NotNull]
        string Description
        {
            // The [NotNull] attribute applies to both the getter and the setter.
            get; set;
        }

        /// <summary>Gets a value indicating whether this range mark is allowed to create empty ranges.</summary>
        /// <value><c>true</c> if [empty item possible]; otherwise, <c>false</c>.</value>
        bool IsEmptyItemPossible
        {
            // This flag is the only settable bool in this interface.
            get; set;
        }
    }
}
