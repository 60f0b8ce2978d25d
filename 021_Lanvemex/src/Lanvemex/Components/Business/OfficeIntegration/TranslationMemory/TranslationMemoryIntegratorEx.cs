/*
 * Merges queued update items into a pattern's reference tables, with one integrator subclass for
 * each table kind: reclaiming, cycle, carriage speed, second stitch length and stitch length.
 * Callers first queue updates through IntegrateUpdateTableItem and then call Integrate with the
 * target pattern and its design regions. Each queued update is matched to the first table entry
 * with the same key, and entries that fail both constraint checks are left alone. For an accepted
 * entry, each design region's node is looked up by region key, created and added when missing, and
 * then written. Integrate does not clear the queue, so calling it again applies the same updates
 * again.
 */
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
    /// Common base that lets callers hold integrators for different table kinds and run Integrate
    /// on each of them in the same way.
    /// </summary>
    internal abstract class TranslationMemoryIntegrator
    {
        /// <summary>
        /// Applies the queued updates to the matching table of reclaimingPattern for the given
        /// regions; every subclass shown returns true unconditionally.
        /// </summary>
        public abstract bool Integrate(IPatternData reclaimingPattern,
                                       IDesignRegionData[] designRegions);
    }

    internal sealed class TranslationMemoryIntegratorReclaiming : TranslationMemoryIntegrator
    {
        /// <summary>
        /// Updates are applied by Integrate in the order they were added; a key queued twice is
        /// applied twice.
        /// </summary>
        private readonly List<ITableItemRefReclaiming> updatedTableItem = new List<ITableItemRefReclaiming>();

        public TranslationMemoryIntegratorReclaiming()
        {
        }

        /// <summary>
        /// No null check is done here; a null item is stored and only fails later, when Integrate
        /// reads its Key.
        /// </summary>
        public void IntegrateUpdateTableItem(ITableItemRefReclaiming item)
        {
            this.updatedTableItem.Add(item);
        }

        /// <summary>
        /// Targets are matched by key; an update with no matching entry is skipped silently.
        /// Only entries passing ConstraintsRenumbering or ConstraintsReclaimingYarnIndex are
        /// written. Each design region gets its own node, reused if present, otherwise created,
        /// filled and added.
        /// </summary>
        public override bool Integrate(IPatternData reclaimingPattern,
                                       IDesignRegionData[] designRegions)
        {
            // The reclaiming table is fetched once per Integrate call and shared by all queued
            // updates.
            ITableRefReclaiming reclaimingTable = reclaimingPattern.Tables.TableOfRef<ITableRefReclaiming>(TableKind.Reclaiming);

            foreach (var updateItem in this.updatedTableItem)
            {
                // This is a linear search for each update, so the cost grows with the number of
                // updates times the number of table entries; only the first entry with an equal
                // key is used.
                var itemTarget = reclaimingTable
                    .FirstOrDefault(x => x.Key.Key == updateItem.Key.Key);
                if (itemTarget != null)
                {
                    if (itemTarget.ConstraintsRenumbering() || itemTarget.ConstraintsReclaimingYarnIndex())
                    {
                        // Unlike the cycle integrator, this method does not check designRegions
                        // for null, so callers must pass an array, which may be empty.
                        foreach (var designRegion in designRegions)
                        {
                            var node = itemTarget.Nodes.FirstOrDefault(x => x.RegionKey.Key == designRegion.Key.Key);
                            if (node != null)
                            {
                                updateItem.ToTableItemRefNodeReclaiming(node);
                            }
                            else
                            {
                                // A new node is filled before AddNode, so the entry only ever
                                // receives a populated node.
                                node = itemTarget.CreateNode(designRegion);
                                updateItem.ToTableItemRefNodeReclaiming(node);
                                itemTarget.AddNode(node);
                            }
                        }
                    }
                }
            }

            // The result is always true, so a caller cannot tell from it whether any update was
            // skipped.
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
            // The table fetched here is the Cycle table, even though the variable is named
            // reclaimingTable.
            ITableRefCycle reclaimingTable = reclaimingPattern.Tables.TableOfRef<ITableRefCycle>(TableKind.Cycle);

            foreach (var updateItem in this.updatedTableItem)
            {
                var itemTarget = reclaimingTable
                    .FirstOrDefault(x => x.Key.Key == updateItem.Key.Key);
                if (itemTarget != null)
                {
                    // Only conventional and advancing cycle entries take updates; any other cycle
                    // type is skipped even when its key matches.
                    if (itemTarget.ItemType == TableItemCycleType.ConventionalCycle ||
                        itemTarget.ItemType == TableItemCycleType.AdvancingCycle)
                    {
                        if (itemTarget.ConstraintsRenumbering() || itemTarget.ConstraintsReclaimingYarnIndex())
                        {
                            //Renumbering
                            if ((updateItem.RSIndex ?? 0) > 0 && (updateItem.RSIndex ?? 0) > (itemTarget.RSIndex ?? 0))
                            {
                                // The entry-level RSIndex can only be raised, with null treated as
                                // 0. For example, target 3 and update 5 gives 5, while target 5
                                // and update 3 stays 5. An update that is null or 0 changes
                                // nothing. The cast cannot see null because of the > 0 test.
                                itemTarget.RSIndex = (ushort)updateItem.RSIndex;
                            }

                            //Index
                            if (designRegions != null)
                            {
                                // With regions given, values go to per-region nodes. With
                                // designRegions null, they go to the entry's main node instead
                                // (see the else branch).
                                foreach (var designRegion in designRegions)
                                {
                                    var node = itemTarget.Nodes.FirstOrDefault(x => x.RegionKey.Key == designRegion.Key.Key);
                                    if (node != null)
                                    {
                                        // An existing node takes the update's RSIndex as is, even
                                        // when it is lower or null. For example, target 5 and
                                        // update 3 leaves the entry at 5 but sets this node to 3.
                                        node.Value = updateItem.RSIndex;
                                        // A null or empty update description keeps the description
                                        // the node already has.
                                        if (!string.IsNullOrEmpty(updateItem.MainNode.Description))
                                        {
                                            node.Description = updateItem.MainNode.Description;
                                        }
                                    }
                                    else
                                    {
                                        // No node is created for a region whose value would equal
                                        // the entry's own RSIndex and main description. This
                                        // comparison sees RSIndex after the raise above: target 3
                                        // and update 5 makes the entry 5, so a new node is skipped
                                        // when the descriptions also match. string.Equals here is
                                        // ordinal and treats two nulls as equal.
                                        if ((itemTarget.RSIndex ?? 0) == (updateItem.RSIndex ?? 0) &&
                                            string.Equals(itemTarget.MainNode.Description, updateItem.MainNode.Description))
                                        {
                                            continue;
                                        }

                                        // This path builds the node like the existing-node branch,
                                        // but only adds it to the entry after it is filled.
                                        node = itemTarget.CreateNode(designRegion);
                                        node.Value = updateItem.RSIndex;
                                        if (!string.IsNullOrEmpty(updateItem.MainNode.Description))
                                        {
                                            node.Description = updateItem.MainNode.Description;
                                        }
                                        itemTarget.AddNode(node);
                                    }
                                }
                            }
                            else
                            {
                                // Without regions, the main node's value is overwritten
                                // unconditionally, including with null, unlike the raise-only
                                // entry RSIndex.
                                itemTarget.MainNode.Value = updateItem.RSIndex;
                                if (!string.IsNullOrEmpty(updateItem.MainNode.Description))
                                {
                                    itemTarget.MainNode.Description = updateItem.MainNode.Description;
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
            // This follows the same flow as the reclaiming integrator, but writes node values
            // through ToTableItemRefNodeCarriageSpeed.
            ITableRefCarriageSpeed reclaimingTable = reclaimingPattern.Tables.TableOfRef<ITableRefCarriageSpeed>(TableKind.CarriageSpeed);

            foreach (var updateItem in this.updatedTableItem)
            {
                var itemTarget = reclaimingTable
                    .FirstOrDefault(x => x.Key.Key == updateItem.Key.Key);
                if (itemTarget != null)
                {
                    if (itemTarget.ConstraintsRenumbering() || itemTarget.ConstraintsReclaimingYarnIndex())
                    {
                        // As in the reclaiming integrator, designRegions must not be null here.
                        foreach (var designRegion in designRegions)
                        {
                            var node = itemTarget.Nodes.FirstOrDefault(x => x.RegionKey.Key == designRegion.Key.Key);
                            if (node != null)
                            {
                                updateItem.ToTableItemRefNodeCarriageSpeed(node);
                            }
                            else
                            {
                                node = itemTarget.CreateNode(designRegion);
                                updateItem.ToTableItemRefNodeCarriageSpeed(node);
                                itemTarget.AddNode(node);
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
            // This follows the same flow as the reclaiming integrator, but works on the
            // StitchLengthSecond table and writes through ToTableItemRefNodeStitchLengthSecond.
            ITableRefStitchLengthSecond reclaimingTable = reclaimingPattern.Tables.TableOfRef<ITableRefStitchLengthSecond>(TableKind.StitchLengthSecond);

            foreach (var updateItem in this.updatedTableItem)
            {
                var itemTarget = reclaimingTable
                    .FirstOrDefault(x => x.Key.Key == updateItem.Key.Key);
                if (itemTarget != null)
                {
                    if (itemTarget.ConstraintsRenumbering() || itemTarget.ConstraintsReclaimingYarnIndex())
                    {
                        // As in the reclaiming integrator, designRegions must not be null here.
                        foreach (var designRegion in designRegions)
                        {
                            var node = itemTarget.Nodes.FirstOrDefault(x => x.RegionKey.Key == designRegion.Key.Key);
                            if (node != null)
                            {
                                updateItem.ToTableItemRefNodeStitchLengthSecond(node);
                            }
                            else
                            {
                                node = itemTarget.CreateNode(designRegion);
                                updateItem.ToTableItemRefNodeStitchLengthSecond(node);
                                itemTarget.AddNode(node);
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
        /// Stitch-length updates are kept as plain index, value and description records rather than
        /// table items; the index is matched against the entry key in Integrate.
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
            // The machine's gauge id is read once, and every value write below goes to that
            // gauge's sub-value on each node.
            byte gaugeId = reclaimingPattern.MachineData.Attrib.Gauges.GaugeId;
            ITableRefStitchLength reclaimingTable = reclaimingPattern.Tables.TableOfRef<ITableRefStitchLength>(TableKind.StitchLength);

            // The pattern's unit setting picks the field to write. When stitch length is not in
            // millimetres, the value goes to NpValue, otherwise to MmValue. The other field is
            // never touched.
            var reclaimingPatternIsNozzle = !reclaimingPattern.Configuration.IsStitchLengthInMM;
            foreach (var updateItem in this.updatedStitchLengths)
            {
                var itemTarget = reclaimingTable
                    .FirstOrDefault(x => x.Key.Key == updateItem.Index);
                if (itemTarget != null)
                {
                    if (itemTarget.ConstraintsRenumbering() || itemTarget.ConstraintsReclaimingYarnIndex())
                    {
                        foreach (var designRegion in designRegions)
                        {
                            var node = itemTarget.Nodes.FirstOrDefault(x => x.RegionKey.Key == designRegion.Key.Key);
                            // Unlike the other integrators, a missing node is added to the entry
                            // before it is written, because the writes that follow go into its
                            // gauge sub-values.
                            if (node == null)
                            {
                                node = itemTarget.CreateNode(designRegion);
                                itemTarget.AddNode(node);
                            }

                            // Only the first gauge value with this gauge id is updated; a missing
                            // one is created and added to the node before the write.
                            var itemGauge = node.GaugeNpMmValues.FirstOrDefault(x => x.GaugeId == gaugeId);
                            if (itemGauge == null)
                            {
                                itemGauge = node.CreateGaugeNpMmValue(gaugeId);
                                node.AddGaugeNpMmValue(itemGauge);
                            }

                            // For example, when IsStitchLengthInMM is false, an update value of 12
                            // becomes NpValue 12 in every region's node for this gauge.
                            if (reclaimingPatternIsNozzle)
                            {
                                itemGauge.NpValue = updateItem.Value;
                            }
                            else
                            {
                                itemGauge.MmValue = updateItem.Value;
                            }

                            // A null or empty description leaves the node's current description
                            // unchanged.
                            if (!string.IsNullOrEmpty(updateItem.Description))
                            {
                                node.Description = updateItem.Description;
                            }
                        }
                    }
                }
            }

            // The result is always true, even when no entry matched any queued index.
            return true;
        }

        /// <summary>
        /// This is a value type, so the list holds copies whose fields are set once in
        /// IntegrateUpdateTableItem and only read in Integrate.
        /// </summary>
        private struct StitchLengthUpdate
        {
            public ushort Index;
            public ushort Value;
            public string Description;
        }
    }

    #endregion
}
