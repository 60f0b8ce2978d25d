using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Collections.Generic;
using System.Linq;
using static Lanvemex.Data.TranslationMemory.TranslationMemoryTableDataHelper;

namespace Lanvemex.Components.Business.OfficeIntegration.TranslationMemory
{
    #region TranslationMemoryIntegrator

    /// <summary>
    /// Base for integrators that collect table item changes first and write them into one pattern
    /// table in a single Integrate call. Every shown subclass always returns true, even when
    /// nothing matched.
    /// </summary>
    internal abstract class TranslationMemoryIntegrator
    {
        public abstract bool Integrate(IPatternData reclaimingPattern,
                                       IDesignRegionData[] designRegions);
    }

    internal sealed class TranslationMemoryIntegratorReclaiming : TranslationMemoryIntegrator
    {
        private readonly List<ITableItemRefReclaiming> updatedTableItem = new List<ITableItemRefReclaiming>();

        public TranslationMemoryIntegratorReclaiming()
        {
        }

        public void IntegrateUpdateTableItem(ITableItemRefReclaiming item)
        {
            this.updatedTableItem.Add(item);
        }

        /// <summary>
        /// Targets are matched by RawValue; an update with no matching entry is skipped silently.
        /// Only entries passing ConstraintsRenumbering or ConstraintsReclaimingYarnIndex are
        /// written. Each design region gets its own node, reused if present, otherwise created,
        /// filled and added.
        /// </summary>
        public override bool Integrate(IPatternData reclaimingPattern,
                                       IDesignRegionData[] designRegions)
        {
            ITableRefReclaiming reclaimingTable = reclaimingPattern.TablePackSet().TableOfRef<ITableRefReclaiming>(TableKind.Reclaiming);

            foreach (var updateItem in this.updatedTableItem)
            {
                var itemTarget = reclaimingTable
                    .FirstOrDefault(x => x.RawValue == updateItem.RawValue);
                if (itemTarget != null)
                {
                    if (itemTarget.ConstraintsRenumbering() || itemTarget.ConstraintsReclaimingYarnIndex())
                    {
                        // designRegions is enumerated without a null check here, so callers must
                        // pass an array; an empty array writes nothing.
                        foreach (var designRegion in designRegions)
                        {
                            var node = itemTarget.TableItemRefNodeReclaimings.FirstOrDefault(x => x.DesignRegionId.Key == designRegion.Id.Key);
                            if (node != null)
                            {
                                updateItem.ToTableItemRefNodeReclaiming(node);
                            }
                            else
                            {
                                // The node is filled before Add, so it is never in the entry while
                                // still unfilled.
                                node = itemTarget.CreateTableItemRefNodeReclaiming(designRegion.Id);
                                updateItem.ToTableItemRefNodeReclaiming(node);
                                itemTarget.Add(node);
                            }
                        }
                    }
                }
            }

            return true;
        }
    }

    internal sealed class TranslationMemoryIntegratorCycle : TranslationMemoryIntegrator
    {
        private readonly List<ITableItemRefCycle> updatedTableItem = new List<ITableItemRefCycle>();

        public TranslationMemoryIntegratorCycle()
        {
        }

        public void IntegrateUpdateTableItem(ITableItemRefCycle item)
        {
            this.updatedTableItem.Add(item);
        }

        public override bool Integrate(IPatternData reclaimingPattern,
                                       IDesignRegionData[] designRegions)
        {
            ITableRefCycle reclaimingTable = reclaimingPattern.TablePackSet().TableOfRef<ITableRefCycle>(TableKind.Cycle);

            foreach (var updateItem in this.updatedTableItem)
            {
                var itemTarget = reclaimingTable
                    .FirstOrDefault(x => x.RawValue == updateItem.RawValue);
                if (itemTarget != null)
                {
                    // Only conventional and advancing cycles take updates; any other cycle type is
                    // left unchanged.
                    if (itemTarget.CycleType == TableCycleType.ConventionalCycle ||
                        itemTarget.CycleType == TableCycleType.AdvancingCycle)
                    {
                        if (itemTarget.ConstraintsRenumbering() || itemTarget.ConstraintsReclaimingYarnIndex())
                        {
                            //Renumbering
                            if ((updateItem.Index ?? 0) > 0 && (updateItem.Index ?? 0) > (itemTarget.Index ?? 0))
                            {
                                // Cast is safe here because the check above proves Index is
                                // non-null and positive.
                                itemTarget.Index = (ushort)updateItem.Index;
                            }

                            //Index
                            if (designRegions != null)
                            {
                                foreach (var designRegion in designRegions)
                                {
                                    var node = itemTarget.TableItemRefNodeCycles.FirstOrDefault(x => x.DesignRegionId.Key == designRegion.Id.Key);
                                    if (node != null)
                                    {
                                        // An existing node always takes the update index, even
                                        // null; the description is only replaced when the update
                                        // has one.
                                        node.ReclaimingFactor = updateItem.Index;
                                        if (!string.IsNullOrEmpty(updateItem.Description))
                                        {
                                            node.Description = updateItem.Description;
                                        }
                                    }
                                    else
                                    {
                                        // No new node is created when the update matches the entry
                                        // exactly in index (null taken as 0) and description,
                                        // since it would add nothing.
                                        if ((itemTarget.Index ?? 0) == (updateItem.Index ?? 0) &&
                                            string.Equals(itemTarget.Description, updateItem.Description))
                                        {
                                            continue;
                                        }

                                        node = itemTarget.CreateTableItemRefNodeCycle(designRegion.Id);
                                        node.ReclaimingFactor = updateItem.Index;
                                        if (!string.IsNullOrEmpty(updateItem.Description))
                                        {
                                            node.Description = updateItem.Description;
                                        }
                                        itemTarget.Add(node);
                                    }
                                }
                            }
                            else
                            {
                                // Without regions the entry's own reclaiming factor is
                                // overwritten, including with null.
                                itemTarget.ReclaimingFactor = updateItem.Index;
                                if (!string.IsNullOrEmpty(updateItem.Description))
                                {
                                    itemTarget.Description = updateItem.Description;
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }
    }

    internal sealed class TranslationMemoryIntegratorCarriageSpeed : TranslationMemoryIntegrator
    {
        private readonly List<ITableItemRefCarriageSpeed> updatedTableItem = new List<ITableItemRefCarriageSpeed>();

        public TranslationMemoryIntegratorCarriageSpeed()
        {
        }

        public void IntegrateUpdateTableItem(ITableItemRefCarriageSpeed item)
        {
            this.updatedTableItem.Add(item);
        }

        public override bool Integrate(IPatternData reclaimingPattern,
                                       IDesignRegionData[] designRegions)
        {
            ITableRefCarriageSpeed reclaimingTable = reclaimingPattern.TablePackSet().TableOfRef<ITableRefCarriageSpeed>(TableKind.CarriageSpeed);

            foreach (var updateItem in this.updatedTableItem)
            {
                var itemTarget = reclaimingTable
                    .FirstOrDefault(x => x.RawValue == updateItem.RawValue);
                if (itemTarget != null)
                {
                    if (itemTarget.ConstraintsRenumbering() || itemTarget.ConstraintsReclaimingYarnIndex())
                    {
                        foreach (var designRegion in designRegions)
                        {
                            var node = itemTarget.TableItemRefNodeCarriageSpeeds.FirstOrDefault(x => x.DesignRegionId.Key == designRegion.Id.Key);
                            if (node != null)
                            {
                                updateItem.ToTableItemRefNodeCarriageSpeed(node);
                            }
                            else
                            {
                                node = itemTarget.CreateTableItemRefNodeCarriageSpeed(designRegion.Id);
                                updateItem.ToTableItemRefNodeCarriageSpeed(node);
                                itemTarget.Add(node);
                            }
                        }
                    }
                }
            }

            return true;
        }
    }

    internal sealed class TranslationMemoryIntegratorStitchLengthSecond : TranslationMemoryIntegrator
    {
        private readonly List<ITableItemRefStitchLengthSecond> updatedTableItem = new List<ITableItemRefStitchLengthSecond>();

        public TranslationMemoryIntegratorStitchLengthSecond()
        {
        }

        public void IntegrateUpdateTableItem(ITableItemRefStitchLengthSecond item)
        {
            this.updatedTableItem.Add(item);
        }

        public override bool Integrate(IPatternData reclaimingPattern,
                                       IDesignRegionData[] designRegions)
        {
            ITableRefStitchLengthSecond reclaimingTable = reclaimingPattern.TablePackSet().TableOfRef<ITableRefStitchLengthSecond>(TableKind.StitchLengthSecond);

            foreach (var updateItem in this.updatedTableItem)
            {
                var itemTarget = reclaimingTable
                    .FirstOrDefault(x => x.RawValue == updateItem.RawValue);
                if (itemTarget != null)
                {
                    if (itemTarget.ConstraintsRenumbering() || itemTarget.ConstraintsReclaimingYarnIndex())
                    {
                        foreach (var designRegion in designRegions)
                        {
                            var node = itemTarget.TableItemRefNodeStitchLengthSeconds.FirstOrDefault(x => x.DesignRegionId.Key == designRegion.Id.Key);
                            if (node != null)
                            {
                                updateItem.ToTableItemRefNodeStitchLengthSecond(node);
                            }
                            else
                            {
                                node = itemTarget.CreateTableItemRefNodeStitchLengthSecond(designRegion.Id);
                                updateItem.ToTableItemRefNodeStitchLengthSecond(node);
                                itemTarget.Add(node);
                            }
                        }
                    }
                }
            }

            return true;
        }
    }

    internal sealed class TranslationMemoryIntegratorStitchLength : TranslationMemoryIntegrator
    {
        /// <summary>
        /// Stitch lengths are held as plain index/value pairs instead of table items, because the
        /// value is stored per gauge and per nozzle or needle type.
        /// </summary>
        private readonly List<StitchLengthUpdate> updatedStitchLengths
            = new List<StitchLengthUpdate>();

        public TranslationMemoryIntegratorStitchLength()
        {
        }

        public void IntegrateUpdateTableItem(ushort index, ushort value, string description)
        {
            this.updatedStitchLengths.Add(new StitchLengthUpdate
            {
                Index = index,
                Value = value,
                Description = description
            });
        }

        public override bool Integrate(IPatternData reclaimingPattern,
                                       IDesignRegionData[] designRegions)
        {
            // The gauge comes from the pattern's machine settings, so every update lands under
            // that single gauge entry.
            byte gaugeId = reclaimingPattern.TablePackSet().Pattern().MachineSettingData().RawGaugeId();
            ITableRefStitchLength reclaimingTable = reclaimingPattern.TablePackSet().TableOfRef<ITableRefStitchLength>(TableKind.StitchLength);

            var reclaimingPatternIsNozzle = reclaimingPattern.PatternSystemInformation().IsNozzlesNP();
            foreach (var updateItem in this.updatedStitchLengths)
            {
                var itemTarget = reclaimingTable
                    .FirstOrDefault(x => x.RawValue == updateItem.Index);
                if (itemTarget != null)
                {
                    if (itemTarget.ConstraintsRenumbering() || itemTarget.ConstraintsReclaimingYarnIndex())
                    {
                        foreach (var designRegion in designRegions)
                        {
                            var node = itemTarget.TableItemRefNodeStitchLengths.FirstOrDefault(x => x.DesignRegionId.Key == designRegion.Id.Key);
                            // Node and gauge entry are created on demand, so the value below
                            // always has somewhere to go.
                            if (node == null)
                            {
                                node = itemTarget.CreateTableItemRefNodeStitchLength(designRegion.Id);
                                itemTarget.Add(node);
                            }

                            var itemGauge = node.StitchLengthGaugeNpMmValues.FirstOrDefault(x => x.GaugeId == gaugeId);
                            if (itemGauge == null)
                            {
                                itemGauge = node.CreateStitchLengthGaugeNpMmValue(gaugeId);
                                node.Add(itemGauge);
                            }

                            // Which of the two values is set depends on the pattern system; the
                            // other value of the gauge entry stays as it was.
                            if (reclaimingPatternIsNozzle)
                            {
                                itemGauge.NozzleValue = updateItem.Value;
                            }
                            else
                            {
                                itemGauge.NeedleValue = updateItem.Value;
                            }

                            // An empty description never clears an existing one.
                            if (!string.IsNullOrEmpty(updateItem.Description))
                            {
                                node.Description = updateItem.Description;
                            }
                        }
                    }
                }
            }

            return true;
        }

        private struct StitchLengthUpdate
        {
            public ushort Index;
            public ushort Value;
            public string Description;
        }
    }

    #endregion
}
