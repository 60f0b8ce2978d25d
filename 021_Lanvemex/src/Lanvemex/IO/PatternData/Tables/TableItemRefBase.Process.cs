/*
 * Replays a recorded change on a table item in either direction. With ProcessType.Apply it writes
 * the task's new value; with any other process type it writes the old value. The change key picks
 * the target: a Settings value names one property, which is assigned through its public setter,
 * and a KnittingRangePlacementCollectionChangeType names a list add or remove, which is mirrored
 * when not applying.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.PatternMaker.Data.PatternData.Tables;

namespace Lanvemex.IO.PatternData.Tables
{
    #region process
    internal abstract partial class TableItemRefBase
    {
      public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
      {
        // The base class handles the task first. Any change key that is neither of the two enum
        // types below is left alone here.
        base.Process(dataTaskRef, processType);

        var changedData = dataTaskRef.GetChangedData();

        if (changedData is Settings)
        {
            // Assigning through the setters runs their full sequence again. An unchanged value is
            // skipped; otherwise the setter records the change, marks the pattern's knitting
            // ranges and calls SetTreeItemChanged.
            switch ((Settings)changedData)
            {
                case Settings.GradingPointKey:
                    // Example: a task recorded when the key went from A to B stores B on Apply and
                    // A on any other process type.
                    GradingPointKey = (processType == ProcessType.Apply) ? dataTaskRef.GetNewValue<Lanvemex.Components.Data.Key16>() : dataTaskRef.GetOldValue<Lanvemex.Components.Data.Key16>();
                    break;
                case Settings.AbsolutePositionInCm:
                    AbsolutePositionInCm = (processType == ProcessType.Apply) ? dataTaskRef.GetNewValue<Lanvemex.Components.Data.Position<double>>() : dataTaskRef.GetOldValue<Lanvemex.Components.Data.Position<double>>();
                    break;
                case Settings.AbsolutePositionInternalInCm:
                    AbsolutePositionInternalInCm = (processType == ProcessType.Apply) ? dataTaskRef.GetNewValue<Lanvemex.Components.Data.Position<double>>() : dataTaskRef.GetOldValue<Lanvemex.Components.Data.Position<double>>();
                    break;

                case Settings.LastAbsolutePositionInCm:
                    LastAbsolutePositionInCm = (processType == ProcessType.Apply) ? dataTaskRef.GetNewValue<Lanvemex.Components.Data.Position<double>>() : dataTaskRef.GetOldValue<Lanvemex.Components.Data.Position<double>>();
                    break;
                case Settings.TargetPositionInCm:
                    TargetPositionInCm = (processType == ProcessType.Apply) ? dataTaskRef.GetNewValue<Lanvemex.Components.Data.Position<double>>() : dataTaskRef.GetOldValue<Lanvemex.Components.Data.Position<double>>();
                    break;
                case Settings.IsAbsolutePositionXFixedAllSizes:
                    IsAbsolutePositionXFixedAllSizes = (processType == ProcessType.Apply) ? dataTaskRef.GetNewValue<Boolean>() : dataTaskRef.GetOldValue<Boolean>();
                    break;
                case Settings.IsAbsolutePositionYFixedAllSizes:
                    IsAbsolutePositionYFixedAllSizes = (processType == ProcessType.Apply) ? dataTaskRef.GetNewValue<Boolean>() : dataTaskRef.GetOldValue<Boolean>();
                    break;
                case Settings.IsAbsolutePositionXMovedInternal:
                    IsAbsolutePositionXMovedInternal = (processType == ProcessType.Apply) ? dataTaskRef.GetNewValue<Boolean>() : dataTaskRef.GetOldValue<Boolean>();
                    break;
                case Settings.IsAbsolutePositionYMovedInternal:
                    IsAbsolutePositionYMovedInternal = (processType == ProcessType.Apply) ? dataTaskRef.GetNewValue<Boolean>() : dataTaskRef.GetOldValue<Boolean>();
                    break;
                case Settings.IsRelativeMovingInsideGroupFixedX:
                    IsRelativeMovingInsideGroupFixedX = (processType == ProcessType.Apply) ? dataTaskRef.GetNewValue<Boolean>() : dataTaskRef.GetOldValue<Boolean>();
                    break;
                case Settings.IsRelativeMovingInsideGroupFixedY:
                    IsRelativeMovingInsideGroupFixedY = (processType == ProcessType.Apply) ? dataTaskRef.GetNewValue<Boolean>() : dataTaskRef.GetOldValue<Boolean>();
                    break;
                case Settings.GroupPositionInPercentage:
                    GroupPositionInPercentage = (processType == ProcessType.Apply) ? dataTaskRef.GetNewValue<Lanvemex.Components.Data.Position<double>>() : dataTaskRef.GetOldValue<Lanvemex.Components.Data.Position<double>>();
                    break;
                // Any other Settings value throws InvalidOperationException, so every Settings key
                // this method can receive needs a case here.
                default:
                    throw new InvalidOperationException();
            }
        }

        // A key can only be one of the two enum types, so at most one of the two switches runs.
        if (changedData is KnittingRangePlacementCollectionChangeType)
        {
            switch ((KnittingRangePlacementCollectionChangeType)changedData)
            {
                case KnittingRangePlacementCollectionChangeType.Add:
                    var addedData = dataTaskRef.GetNewValue<KnittingRangePlacementData>();
                    // A null value is skipped in both directions. Undoing an Add removes the value
                    // recorded as new.
                    if (addedData != null)
                    {
                        if (processType == ProcessType.Apply)
                        {
                            AddKnittingRangePlacementData(addedData);
                        }
                        else
                        {
                            RemoveKnittingRangePlacementData(addedData);
                        }
                    }
                    break;
                case KnittingRangePlacementCollectionChangeType.Remove:
                    // Mirror of Add: on Apply the recorded old value is removed, otherwise it is
                    // added back. Re-adding uses List.Add, so the entry goes to the end of the
                    // list, not to its earlier index.
                    var removedData = dataTaskRef.GetOldValue<KnittingRangePlacementData>();
                    if (removedData != null)
                    {
                        if (processType == ProcessType.Apply)
                        {
                            RemoveKnittingRangePlacementData(removedData);
                        }
                        else
                        {
                            AddKnittingRangePlacementData(removedData);
                        }
                    }
                    break;
                default:
                    // Unknown change types throw, just like unknown Settings keys.
                    throw new InvalidOperationException();
            }
        }
      }
    }
        #endregion
}
