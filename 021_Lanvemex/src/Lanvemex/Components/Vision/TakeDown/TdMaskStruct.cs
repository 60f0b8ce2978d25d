/*
 * Copies take-down settings gathered from an old reference table onto the nodes of a pattern's
 * TakeDownMain table. Callers first feed entries through Add_From_Table, then call
 * Edit_Struct_To_Pattern, which reads the stored list. For each stored entry, it finds the pattern
 * entry with the same Key, and then, for each given region, the node with that region's key. It
 * overwrites that node, or creates and adds one when the region has none. The node's mask decides
 * whether it becomes a SEC or PRI node.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Vision.TakeDown
{
    /// <summary>
    /// 将原始的 ItemRefTakeDownMain 整理为实际修改维护的结构
    /// </summary>
    sealed class TdMaskStruct : TakeDownMask
    {
        /// <summary>
        /// 来自旧 ref 表的数据(使用编辑流程的区分码)
        /// </summary>
        readonly List<ITableItemRefTakeDownMain> items = new List<ITableItemRefTakeDownMain>();

        public TdMaskStruct() { }

        /// <summary>
        /// 添加来自旧表的数据
        /// </summary>
        public void Add_From_Table(ITableItemRefTakeDownMain item)
        {
            // No duplicate check is made. Entries are applied in insertion order, so a later entry
            // with the same Key overwrites the node values written by an earlier one.
            items.Add(item);
        }

        /// <summary>
        /// 根据本结构的数据整理修改 pattern
        /// </summary>
        public override bool Edit_Struct_To_Pattern(IPatternData pattern, IDesignRegionData[] regions)
        {
            // The same table instance is searched and modified below, so node edits land directly
            // on the pattern.
            var refTable = pattern.Tables.TableOfRef<ITableRefTakeDownMain>(TableKind.TakeDownMain);

            foreach (var sourceItem in items)
            {
                // Only the first entry with a matching Key is used. A stored item with no match is
                // skipped without any error.
                var targetItem = refTable.FirstOrDefault(p => p.Key == sourceItem.Key);
                if (targetItem != null)
                {
                    // Entries that are neither primary nor secondary keep their nodes unchanged.
                    if (targetItem.IsPrimary || targetItem.IsSecondary)
                    {
                        foreach (var region in regions)
                        {
                            // Nodes are matched on the inner Key of the region key. Each region
                            // yields at most one updated or created node per source item.
                            var nodeItem = targetItem.Nodes.FirstOrDefault(p => p.RegionKey.Key == region.Key.Key);

                            if (nodeItem != null)
                            {
                                // The mask is copied even when it is null. With a null mask the
                                // kind, reference key and pattern id on the node keep their
                                // earlier values, and on a new node they keep whatever CreateNode
                                // set.
                                nodeItem.mask = sourceItem.MainNode.mask;
                                if (sourceItem.MainNode.mask != null)
                                {
                                    // A non-zero mask value, for example 3, makes the node SEC,
                                    // copies refKey and sets the fixed pattern id. A value of 0
                                    // makes it PRI with the source pattern id and leaves refKey as
                                    // it was.
                                    if (sourceItem.MainNode.mask.Value != 0)
                                    {
                                        nodeItem.refKey = sourceItem.MainNode.refKey;
                                        nodeItem.refMasksPatternId = TdMaskender.SEC_MARK_BASE_CODE;
                                        nodeItem.Type = WMNType.SEC;
                                    }
                                    else
                                    {
                                        nodeItem.refMasksPatternId = sourceItem.MainNode.refMasksPatternId;
                                        nodeItem.Type = WMNType.PRI;
                                    }
                                }
                                nodeItem.Bc = sourceItem.MainNode.Bc;
                                nodeItem.Cofs = sourceItem.MainNode.Cofs;
                                nodeItem.eph = sourceItem.MainNode.eph;
                                nodeItem.xOfs = sourceItem.MainNode.xOfs;
                                nodeItem.yOfs = sourceItem.MainNode.yOfs;
                                nodeItem.showFigure = sourceItem.MainNode.showFigure;
                                nodeItem.waferMapVisible = sourceItem.MainNode.waferMapVisible;
                                // A NaN resistance in the source means the node keeps its current
                                // resistance.
                                if (!double.IsNaN(sourceItem.MainNode.resistance))
                                {
                                    nodeItem.resistance = sourceItem.MainNode.resistance;
                                }
                            }
                            else
                            {
                                //添加掩膜
                                nodeItem = targetItem.CreateNode(region);
                                // This uses the same mask rule as the update branch, so new and
                                // existing nodes end up in the same state for the same source.
                                nodeItem.mask = sourceItem.MainNode.mask;
                                if (sourceItem.MainNode.mask != null)
                                {
                                    if (sourceItem.MainNode.mask.Value != 0)
                                    {
                                        nodeItem.refKey = sourceItem.MainNode.refKey;
                                        nodeItem.refMasksPatternId = TdMaskender.SEC_MARK_BASE_CODE;
                                        nodeItem.Type = WMNType.SEC;
                                    }
                                    else
                                    {
                                        nodeItem.refMasksPatternId = sourceItem.MainNode.refMasksPatternId;
                                        nodeItem.Type = WMNType.PRI;
                                    }
                                }
                                nodeItem.Bc = sourceItem.MainNode.Bc;
                                nodeItem.Cofs = sourceItem.MainNode.Cofs;
                                nodeItem.eph = sourceItem.MainNode.eph;
                                nodeItem.xOfs = sourceItem.MainNode.xOfs;
                                nodeItem.yOfs = sourceItem.MainNode.yOfs;
                                nodeItem.showFigure = sourceItem.MainNode.showFigure;
                                nodeItem.waferMapVisible = sourceItem.MainNode.waferMapVisible;
                                if (!double.IsNaN(sourceItem.MainNode.resistance))
                                {
                                    nodeItem.resistance = sourceItem.MainNode.resistance;
                                }

                                // CreateNode only builds the node. Without this AddNode, the new node
                                // would never be stored on the entry.
                                targetItem.AddNode(nodeItem);
                            }
                        }
                    }
                }
            }
            // Returns true in every case, including an empty item list or no matching keys, so the
            // result does not signal whether anything changed.
            return true;
        }
    }
}
