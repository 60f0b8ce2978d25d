/*
 * Wraps a grading point reference table and keeps a two-level lookup from grading point key and
 * size id to the line or mark view models that refer to that point. The constructor passes each
 * existing data item through OnItemAdded, which creates a view model only for items not yet
 * wrapped. AddOrUpdateLookupEntry and RemoveLookupEntry maintain the lookup, and GetLookupEntry
 * hands out the inner map of one point.
 */
namespace Lanvemex.Components.ViewModelFactory
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData.Tables;

  /// <summary>The view model for grading point reference tables.</summary>
  public class TableGradingPointViewModel : TableRefBaseViewModel<ITableRefGradingPoint, ITableItemRefGradingPoint, ITableItemGradingPointViewModel>, ITableGradingPointViewModel
  {
    #region Private Fields

    /// <summary>
    /// Outer key is the grading point key, inner key the size id; inner maps and lists are created
    /// on first use by AddOrUpdateLookupEntry.
    /// </summary>
    private readonly Dictionary<Key16, Dictionary<Guid, List<ITableItemRefPositionInfoBaseViewModel>>> lookupDictionary = new Dictionary<Key16, Dictionary<Guid, List<ITableItemRefPositionInfoBaseViewModel>>>();

    #endregion

    #region C'tors

    /// <summary>Initializes a new instance of the <see cref="TableGradingPointViewModel" /> class.</summary>
    /// <param name="parentViewModel">The view model of the product's grading data.</param>
    /// <param name="table">The table of this view model.</param>
    public TableGradingPointViewModel(GradingDataViewModel parentViewModel, ITableRefGradingPoint table)
      : base(table)
    {
        ParentViewModel = parentViewModel;

        // OnItemAdded returns null for an item that already has a view model, so repeated data
        // items add nothing.
        foreach (var item in DataTable)
        {
          OnItemAdded(item);
        }
    }

    #endregion

    #region Public Properties

    /// <summary>Gets the view model of the product's grading data.</summary>
    public GradingDataViewModel ParentViewModel { get; }

    #endregion

    #region Public Methods

    internal void AddOrUpdateLookupEntry(Key16 gradingPointKey, Guid sizeId, ITableItemRefPositionInfoBaseViewModel lineOrMark)
    {
      if (!lookupDictionary.ContainsKey(gradingPointKey))
      {
        var innerDictionary = new Dictionary<Guid, List<ITableItemRefPositionInfoBaseViewModel>>();
        lookupDictionary.Add(gradingPointKey, innerDictionary);
      }

      // Fetched after the possible insert above, so it is never missing here; the same reference
      // is used below to skip this point.
      var lookupEntry = lookupDictionary[gradingPointKey];
      if (lookupEntry.ContainsKey(sizeId))
      {
        lookupEntry[sizeId].Add(lineOrMark);
      }
      else
      {
        lookupDictionary[gradingPointKey].Add(sizeId, new List<ITableItemRefPositionInfoBaseViewModel> { lineOrMark });
      }

      // Moves rather than copies: for the same size, the line or mark is taken out of the list of
      // every other grading point. Adding mark M for size S to point B after point A leaves M only
      // under B for S. Lists emptied this way stay in place.
      foreach (var otherGradingPointKey in lookupDictionary)
      {
        if (otherGradingPointKey.Value != lookupEntry && otherGradingPointKey.Value.ContainsKey(sizeId) && otherGradingPointKey.Value[sizeId].Contains(lineOrMark))
        {
          otherGradingPointKey.Value[sizeId].Remove(lineOrMark);
        }
      }
    }

    internal Dictionary<Guid, List<ITableItemRefPositionInfoBaseViewModel>> GetLookupEntry(ITableItemGradingPointViewModel gradingPoint)
    {
      if (lookupDictionary.ContainsKey(gradingPoint.Key))
      {
        return lookupDictionary[gradingPoint.Key];
      }

      // Returns null, not an empty map, when the point has no entries, so callers must check.
      return null;
    }

    internal void RemoveLookupEntry(Key16 gradingPointKey, Guid sizeId, ITableItemRefPositionInfoBaseViewModel lineOrMark)
    {
      if (lookupDictionary.ContainsKey(gradingPointKey))
      {
        var lookupEntry = lookupDictionary[gradingPointKey];
        if (lookupEntry.ContainsKey(sizeId))
        {
          lookupEntry[sizeId].Remove(lineOrMark);

          // Prunes bottom-up: an empty size list is dropped, then the point itself once it has no
          // sizes left.
          if (!lookupEntry[sizeId].Any())
          {
            lookupEntry.Remove(sizeId);
          }

          if (lookupEntry.Count == 0)
          {
            lookupDictionary.Remove(gradingPointKey);
          }
        }
      }

      // Removes the line or mark from every list under every point and size, so it is gone even if
      // it was filed elsewhere.
      foreach (var lookupEntry in lookupDictionary.SelectMany(otherGradingPointKey => otherGradingPointKey.Value.Values.Where(entry => entry.Contains(lineOrMark))))
      {
        lookupEntry.Remove(lineOrMark);
      }
    }

    #endregion

    #region Protected Methods

    /// <summary>Called when an item is added to the table.</summary>
    /// <param name="item">The data item.</param>
    /// <returns>The new view model.</returns>
    protected sealed override ITableItemGradingPointViewModel OnItemAdded(ITableItemRefGradingPoint item)
    {
      // Compares data items by reference.
      if (MyItems.All(itm => itm.DataItem != item))
      {
        // item is not contained in internal collection
        var newItemVm = new TableItemGradingPointViewModel(this, item);
        Factory.AddSyncToUiThread(InternalItems, newItemVm);

        return newItemVm;
      }

      return null;
    }

    /// <summary>Sets the base information.</summary>
    protected override void SetBaseInformation() { }

    #endregion
  }
}
