using System.Collections.Generic;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// Container for print items.
/// </summary>
public interface IPrintItems : IDataContract
{
    /// <summary>
    /// Gets the collection of print items in this container.
    /// </summary>
    [NotNull]
    IEnumerable<IPrintItemBase> Items { get; }

    /// <summary>
    /// Gets Items filtered for text items.
    /// </summary>
    [NotNull]
    IEnumerable<IPrintItemText> TextItems { get; }

    /// <summary>
    /// Gets Items filtered for image items.
    /// </summary>
    [NotNull]
    IEnumerable<IPrintItemImage> ImageItems { get; }

    /// <summary>
    /// Gets Items filtered for table items.
    /// </summary>
    [NotNull]
    IEnumerable<IPrintItemTable> TableItems { get; }

    /// <summary>
    /// Gets single shape items from collection of items.
    /// </summary>
    [NotNull]
    IEnumerable<IPrintItemSingleShape> SingleShapeItems { get; }

    /// <summary>
    /// Gets Items filtered for arrow items.
    /// </summary>
    [NotNull]
    IEnumerable<IPrintItemArrow> ArrowItems { get; }

    /// <summary>
    /// Creates new text item.
    /// </summary>
    /// <param name="isCustomized">if set to <c>true</c> [is customized].</param>
    IPrintItemTextRw CreateNewText(bool isCustomized = false);

    /// <summary>
    /// Creates new image item.
    /// </summary>
    /// <param name="isCustomized">if set to <c>true</c> [is customized].</param>
    IPrintItemImageRw CreateNewImage(bool isCustomized = false);

    /// <summary>
    /// Creates new table item.
    /// </summary>
    /// <param name="isCustomized">if set to <c>true</c> [is customized].</param>
    IPrintItemTableRw CreateNewTable(bool isCustomized = false);

    /// <summary>
    /// Creates new shape item.
    /// </summary>
    /// <param name="isCustomized">if set to <c>true</c> [is customized].</param>
    IPrintItemSingleShapeRw CreateNewSingleShape(bool isCustomized = false);

    /// <summary>
    /// Creates new arrow item.
    /// </summary>
    /// <param name="isCustomized">if set to <c>true</c> [is customized].</param>
    IPrintItemArrowRw CreateArrow(bool isCustomized = false);

    /// <summary>
    /// Sets the the specified item. If object is new in collection it will be added. Matching is done by id (print item's GUID).
    /// </summary>
    IPrintItemBase Set(IPrintItemBaseRw item);

    /// <summary>
    /// Removes the specified item.
    /// </summary>
    void Remove(IPrintItemBase item);
}
