/*
 * Mirrors one shape line's multi-step widening data for UI binding. It exposes the filling union
 * key or id, resolves it to a knitting element view model five parents up, and keeps an observable
 * collection of item view models in step with the data item's ItemsCollectionChanged event. When
 * the line has no filling of its own, a default is shown, taken from the main line (for a
 * sub-line) or from the default shape line values. Changes to those sources are re-notified only
 * when they apply to this line. Construction subscribes to the data item and the main line's view
 * model, and Cleanup undoes this before the base cleanup runs.
 */
#region USING DIRECTIVES
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;
#endregion USING DIRECTIVES

namespace Lanvemex.Components.ViewModelFactory
{
  using System.Collections.ObjectModel;
  using UI;

  /// <summary>
  /// Replica class of MultiStepWideningRef
  /// </summary>
  public class MultiStepWideningRefViewModel : BaseNodeViewModel, IMultiStepWideningRefViewModel
  {
    private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

    public MultiStepWideningRefViewModel(TableItemShapeLineViewModel parentViewModel,
        IDefaultShapeLineValuesViewModel defaultShapeLineValuesViewModel,
        IMultiStepWideningRef dataItem)
      : base(parentViewModel, defaultShapeLineValuesViewModel)
    {
      DataItem = dataItem;
      DataItem.Changed += OnMultiStepWideningChanged;
      DataItem.ItemsCollectionChanged += OnCollectionChanged;
      // The writable collection stays internal and only a read-only wrapper is public; both must
      // exist before the replay below adds items.
      MultiStepWideningItems = new AsyncObservableCollection<IMultiStepWideningItemRefViewModel>();
      MultiStepWideningItemCollection = new ReadOnlyObservableCollection<IMultiStepWideningItemRefViewModel>(MultiStepWideningItems);
      // Existing items are replayed as Added events, so the initial fill and later additions take
      // the same path through OnCollectionChanged.
      DataItem.MultiStepWideningItems.ForEach(itm => OnCollectionChanged(null, new EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef>(MultiStepWideningItemsChangeType.Added, itm)));
      if (MainLine != null)
      {
        // A sub-line listens to its main line so a change of the main line's filling can update
        // this line's default.
        MainLine.MultiStepWideningViewModel.ItemChanged += OnMultiStepWideningMainLineChanged;
      }
    }

    public IMultiStepWideningRef DataItem { get; }

    public IKnittingElementItemViewModel DefaultFillingKnittingElementViewModel
    {
      get
      {
        // Walks five ParentViewModel levels up to reach KnittingElementViewModel; a change in the
        // depth of the view model tree breaks this chain.
        return ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(DefaultFillingUnionKeyOrId);
      }
    }

    public UnionKeyOrId DefaultFillingUnionKeyOrId
    {
      get
      {
        // Precedence: for a sub-line whose main line has a filling set, that filling is the
        // default. Otherwise the shape line defaults apply. Example: the main line has no filling,
        // so the sub-line falls back to the shape line defaults.
        if (ParentViewModel.IsSubLine && MainLine?.MultiStepWideningViewModel.FillingUnionKeyOrId != null)
        {
          return MainLine.MultiStepWideningViewModel.FillingUnionKeyOrId.Value;
        }

        return DefaultShapeLineValuesViewModel.MultiStepWideningFillingUnionKeyOrId;
      }
    }

    public IKnittingElementItemViewModel FillingKnittingElementViewModel
    {
      get
      {
        // Returns null when this line has no filling of its own; there is no fallback to the
        // default here.
        return FillingUnionKeyOrId.HasValue ?
               ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(FillingUnionKeyOrId.Value) : null;
      }
    }

    /// <summary>
    /// Gets or sets the key or id of the filling union
    /// </summary>
    public UnionKeyOrId? FillingUnionKeyOrId
    {
      get
      {
        return DataItem.FillingUnionKeyOrId;
      }

      set
      {
        if (FillingUnionKeyOrId != value)
        {
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeKnittingElementProperties, () =>
          {
            return DataItem.FillingUnionKeyOrId = value;
          });
        }
      }
    }

    public ReadOnlyObservableCollection<IMultiStepWideningItemRefViewModel> MultiStepWideningItemCollection { get; set; }

    internal AsyncObservableCollection<IMultiStepWideningItemRefViewModel> MultiStepWideningItems { get; set; }

    /// <summary>
    /// Filters to the concrete type, so the Removed case can match items by their DataItem.
    /// </summary>
    internal IEnumerable<MultiStepWideningItemRefViewModel> MyItems => MultiStepWideningItems.OfType<MultiStepWideningItemRefViewModel>();

    public event EventHandler<EventArgs<MultiStepWideningRefProperties>> ItemChanged
    {
      add
      {
        itemChangedUiWeakEvent.Add(value);
      }

      remove
      {
        itemChangedUiWeakEvent.Remove(value);
      }
    }

    public IMultiStepWideningItemRef CreateMultiStepWideningItem()
    {
      return DataItem.CreateMultiStepWideningItem();
    }

    public void AddMultiStepWideningItem(IMultiStepWideningItemRef item)
    {
      DataItem.AddMultiStepWideningItem(item);
    }

    public void DeleteMultiStepWideningItem(IMultiStepWideningItemRef item)
    {
      DataItem.DeleteMultiStepWideningItem(item);
    }

    public void DeleteMultiStepWideningItem(IMultiStepWideningItemRefViewModel item)
    {
      // The concrete type is needed to reach the wrapped data item.
      var it = item as MultiStepWideningItemRefViewModel;
      DataItem.DeleteMultiStepWideningItem(it.DataItem);
    }

    public override void Cleanup()
    {
      // Replays a Removed event for each item, so every item view model leaves the collection and
      // unsubscribes from its data item before this view model's own handlers are detached.
      DataItem.MultiStepWideningItems.ForEach(itm => OnCollectionChanged(null, new EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef>(MultiStepWideningItemsChangeType.Removed, itm)));
      DataItem.Changed -= OnMultiStepWideningChanged;
      DataItem.ItemsCollectionChanged -= OnCollectionChanged;
      if (MainLine?.MultiStepWideningViewModel != null)
      {
        MainLine.MultiStepWideningViewModel.ItemChanged -= OnMultiStepWideningMainLineChanged;
      }

      base.Cleanup();
    }

    protected override void OnDefaultValuesChanged(object sender, EventArgs<DefaultShapeLineValuesProperties> e)
    {
      switch (e.Argument)
      {
        case DefaultShapeLineValuesProperties.MultiStepWideningFillingUnionKeyOrId:
          // The default-related properties are re-notified only when neither this line nor, for a
          // sub-line, its main line sets its own filling. ItemChanged is then raised so that
          // sub-lines listening to this line hear of it too.
          if (
            ShouldPropertyChangedByDefaultChanged(d => d.FillingUnionKeyOrId,
              () => OnPropertyChanged(() => DefaultFillingUnionKeyOrId),
              () => OnPropertyChanged(() => DefaultFillingKnittingElementViewModel)))
          {
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<MultiStepWideningRefProperties>(MultiStepWideningRefProperties.FillingUnionKeyOrId));
          }

          break;
      }
    }

    private void OnCollectionChanged(object sender, EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef> e)
    {
      switch (e.FirstArgument)
      {
        case MultiStepWideningItemsChangeType.Added:
          var newItem = e.SecondArgument;
          // Each added data item gets a new item view model, added through the UI-thread helper.
          Factory.AddSyncToUiThread<IMultiStepWideningItemRefViewModel>(MultiStepWideningItems, new MultiStepWideningItemRefViewModel(newItem));
          break;

        case MultiStepWideningItemsChangeType.Removed:
          var oldItem = e.SecondArgument;
          // Items are matched by data item reference; when nothing matches, the event is ignored.
          var item = MyItems.FirstOrDefault(itm => itm.DataItem == oldItem);
          if (item != null)
          {
            Factory.RemoveSyncToUiThread<IMultiStepWideningItemRefViewModel>(MultiStepWideningItems, item);
            // Cleanup runs after removal and unsubscribes the item view model from its data item.
            item.Cleanup();
          }

          break;
      }
    }

    private void OnMultiStepWideningChanged(object sender, EventArgs<MultiStepWideningRefProperties> e)
    {
      switch (e.Argument)
      {
        case MultiStepWideningRefProperties.FillingUnionKeyOrId:
          // A filling change re-notifies the explicit value, the default value and both resolved
          // knitting element view models.
          OnPropertyChanged(() => FillingUnionKeyOrId);
          OnPropertyChanged(() => FillingKnittingElementViewModel);
          OnPropertyChanged(() => DefaultFillingUnionKeyOrId);
          OnPropertyChanged(() => DefaultFillingKnittingElementViewModel);
          break;
      }

      // Every change is forwarded, including arguments with no case above.
      itemChangedUiWeakEvent.FireEvent(this, e);
    }

    private void OnMultiStepWideningMainLineChanged(object sender, EventArgs<MultiStepWideningRefProperties> e)
    {
      switch (e.Argument)
      {
        case MultiStepWideningRefProperties.FillingUnionKeyOrId:
          // The helper receives this line's own filling value and two notifications; the main
          // line's event is forwarded only when it returns true.
          if (ShouldPropertyChangedByMainLineChanged(FillingUnionKeyOrId, () => OnPropertyChanged(() => DefaultFillingUnionKeyOrId), () => OnPropertyChanged(() => DefaultFillingKnittingElementViewModel)))
          {
            itemChangedUiWeakEvent.FireEvent(this, e);
          }

          break;
      }
    }

    /// <summary>
    /// Notifies a changed default value when neither this line nor, for a sub-line, its main-line overrides it
    /// </summary>
    /// <typeparam name="TValueType">Generic value type</typeparam>
    /// <param name="getValueFunction">Returns the nullable TValueType of a view model</param>
    /// <param name="propertyChanged">Callback to notify property</param>
    /// <param name="property2Changed">Callback to notify related property as well</param>
    /// <returns>True if any call back called</returns>
    private bool ShouldPropertyChangedByDefaultChanged<TValueType>(Func<IMultiStepWideningRefViewModel, TValueType?> getValueFunction, Action propertyChanged, Action property2Changed = null) where TValueType : struct
    {
      // Worked cases: if this line has a value, the result is false and nothing is notified. If it
      // is null on a sub-line whose main line is also null, both callbacks run and the result is
      // true. If the main line has a value, the result is false. For a line that is not a
      // sub-line, or has no MainLine, the callbacks always run.
      if (getValueFunction(this) == null)
      {
        if (ParentViewModel.IsSubLine && MainLine != null)
        {
          if (getValueFunction(MainLine.MultiStepWideningViewModel) == null)
          {
            propertyChanged();
            if (property2Changed != null)
            {
              property2Changed();
            }

            return true;
          }
        }
        else
        {
          propertyChanged();
          if (property2Changed != null)
          {
            property2Changed();
          }

          return true;
        }
      }

      return false;
    }
  }
}
