namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using System.Collections.Generic;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData;
  using Lanvemex.Components.Data.PatternData.Start;
  using Lanvemex.Components.Data.PatternData.Tables;

  /// <summary>
  /// The view model for bindable start data.
  /// </summary>
  public interface IStartDataRefViewModel : IRepositoryBindingBase {

    /// <summary>
    /// Colour key of the start data.
    /// </summary>
    Key16 ColorKey {get; set;}

    /// <summary>
    /// Gets or sets the doubling element.
    /// </summary>
    /// <value>The doubling element.</value>
    UnionKeyOrId DoublingElementKeyOrId { get; set; }

    /// <summary>
    /// Gets the view model of doubling element.
    /// </summary>
    IKnittingElementItemViewModel DoublingElementViewModel { get; }

    /// <summary>
    /// Gets or sets the doubling excess width left.
    /// </summary>
    /// <value>The doubling excess width left.</value>
    ushort DoublingExcessWidthLeft { get; set; }

    /// <summary>
    /// Gets or sets the doubling excess width right.
    /// </summary>
    /// <value>The doubling excess width right.</value>
    ushort DoublingExcessWidthRight { get; set; }

    /// <summary>
    /// Inverse doubling element, used together with UseInverseDoubling.
    /// </summary>
    UnionKeyOrId InverseDoublingElementKeyOrId { get; set; }

    /// <summary>
    /// Gets the view model of inverse doubling element.
    /// </summary>
    IKnittingElementItemViewModel InverseDoublingElementViewModel { get; }

    /// <summary>
    /// Read-only sequences; change them only through the Add and Delete methods below.
    /// </summary>
    IEnumerable<IMultiStepNarrowingItemRef> MultiStepNarrowingItems { get; }

    IEnumerable<IMultiStepWideningItemRef>  MultiStepWideningItems  { get; }

    /// <summary>
    /// Gets or sets the rs1.
    /// </summary>
    /// <value>The rs1.</value>
    ushort Rs1 { get; set; }

    /// <summary>
    /// Gets or sets the start element.
    /// </summary>
    /// <value>The start element.</value>
    UnionKeyOrId StartElementKeyOrId { get; set; }

    /// <summary>
    /// Gets the view model of start element.
    /// </summary>
    IKnittingElementItemViewModel StartElementViewModel { get; }

    /// <summary>
    /// Gets or sets the start row range mark key.
    /// </summary>
    /// <value>The start row range mark key.</value>
    Key16[] StartRowRangeMarkKeys { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [use doubling].
    /// </summary>
    /// <value><c>true</c> if [use doubling]; otherwise, <c>false</c>.</value>
    bool UseDoubling { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [use inverse doubling].
    /// </summary>
    /// <value><c>true</c> if [use inverse doubling]; otherwise, <c>false</c>.</value>
    bool UseInverseDoubling { get; set; }

    /// <summary>
    /// Underlying start data reference.
    /// </summary>
    IStartDataRef StartDataRef { get; } 

    /// <summary>
    /// Adds items made by the Create methods; the collection changed events report these changes.
    /// </summary>
    void AddMultiStepNarrowingItem(IMultiStepNarrowingItemRef item);
    void AddMultiStepWideningItem (IMultiStepWideningItemRef  item);

    IMultiStepNarrowingItemRef CreateMultiStepNarrowingItem();
    IMultiStepWideningItemRef  CreateMultiStepWideningItem();

    void DeleteMultiStepNarrowingItem(IMultiStepNarrowingItemRef item);
    void DeleteMultiStepWideningItem (IMultiStepWideningItemRef  item);

    event EventHandler<EventArgs<StartDataRefProperties>> ItemChanged;
    /// <summary>
    /// Give the change type and the affected item, so listeners need not rescan the list.
    /// </summary>
    event EventHandler<EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef>> MultiStepNarrowingCollectionChanged;
    event EventHandler<EventArgs<MultiStepWideningItemsChangeType , IMultiStepWideningItemRef>> MultiStepWideningCollectionChanged;
  }
}
