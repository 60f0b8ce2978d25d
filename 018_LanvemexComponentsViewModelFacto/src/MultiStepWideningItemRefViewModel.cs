/*
 * Wraps one multi-step widening item data object for UI binding. Getters read straight from the
 * data item, and setters write through a ChangeKnittingElementProperties transaction only when the
 * value differs. The data item's Changed event is turned into property-change notifications and
 * then forwarded through ItemChanged. The constructor subscribes to the data item, so Cleanup has
 * to be called when the view model is dropped.
 */
#region USING DIRECTIVES
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.Components.Infrastructure;
#endregion USING DIRECTIVES

namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// Replica class of MultiStepWideningItemRef
  /// </summary>
  public class MultiStepWideningItemRefViewModel : BindingBase, IMultiStepWideningItemRefViewModel
  {
    private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();
    /// <summary>
    /// Resolved from the dependency injection container once per instance, when the field is
    /// initialized.
    /// </summary>
    private readonly IValueRangesDistributor valueRanges = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();

    public MultiStepWideningItemRefViewModel(IMultiStepWideningItemRef dataItem)
    {
      DataItem = dataItem;
      DataItem.Changed += OnMultiStepWideningItemChanged;
    }

    /// <summary>
    /// Gets or sets the distance
    /// </summary>
    public short Distance
    {
      get
      {
        return DataItem.Distance;
      }

      set
      {
        // The equality check avoids opening a transaction for a no-op write. The setter raises no
        // notification itself; the UI hears of the change only when DataItem raises Changed, which
        // is handled in OnMultiStepWideningItemChanged.
        if (Distance != value)
        {
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeKnittingElementProperties, () =>
          {
            return DataItem.Distance = value;
          });
        }
      }
    }

    /// <summary>
    /// Gets max value of distance
    /// </summary>
    public short MaxDistanceValue
    {
      get
      {
        return valueRanges.Table_ShapeLine_MultiStepWidening_Distance_MaxValue;
      }
    }

    /// <summary>
    /// Gets min value of distance
    /// </summary>
    public short MinDistanceValue
    {
      get
      {
        // The range is symmetric around zero: a maximum of 50 gives a minimum of -50.
        return (short)-MaxDistanceValue;
      }
    }

    public ushort Index
    {
      get
      {
        return DataItem.Index;
      }

      set
      {
        if (Index != value)
        {
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeKnittingElementProperties, () =>
          {
            return DataItem.Index = value;
          });
        }
      }
    }

    public IMultiStepWideningItemRef DataItem { get; }

    /// <summary>
    /// Gets or sets ShapeOverlapWidthWidening
    /// </summary>
    public ShapeOverlapWidthWidening ShapeOverlapWidthWidening
    {
      get
      {
        return DataItem.ShapeOverlapWidthWidening;
      }

      set
      {
        if (ShapeOverlapWidthWidening != value)
        {
          TransactionManagerHelper.UseTransaction(TransactionId.ChangeKnittingElementProperties, () =>
          {
            return DataItem.ShapeOverlapWidthWidening = value;
          });
        }
      }
    }

    /// <summary>
    /// Detaches the handler attached in the constructor; afterwards data changes no longer reach
    /// this view model or its ItemChanged listeners.
    /// </summary>
    public void Cleanup()
    {
      DataItem.Changed -= OnMultiStepWideningItemChanged;
    }

    public event EventHandler<EventArgs<MultiStepWideningItemRefProperties>> ItemChanged
    {
      add
      {
        // Handlers are kept in the UiWeakEvent rather than in a plain delegate field.
        itemChangedUiWeakEvent.Add(value);
      }

      remove
      {
        itemChangedUiWeakEvent.Remove(value);
      }
    }

    private void OnMultiStepWideningItemChanged(object sender, EventArgs<MultiStepWideningItemRefProperties> e)
    {
      // Each known property maps to one notification; any other argument raises no property
      // notification here but is still forwarded below.
      switch (e.Argument)
      {
        case MultiStepWideningItemRefProperties.Distance:
          OnPropertyChanged(() => Distance);
          break;

        case MultiStepWideningItemRefProperties.ShapeOverlapWidthWidening:
          OnPropertyChanged(() => ShapeOverlapWidthWidening);
          break;

        case MultiStepWideningItemRefProperties.Index:
          OnPropertyChanged(() => Index);
          break;
      }

      // The original event args are forwarded unchanged, with this view model as sender.
      itemChangedUiWeakEvent.FireEvent(this, e);
    }
  }
}
