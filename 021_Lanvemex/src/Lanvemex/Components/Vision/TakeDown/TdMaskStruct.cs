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
            items.Add(item);
        }

        /// <summary>
        /// 根据本结构的数据整理修改 pattern
        /// </summary>
        public override bool Edit_Struct_To_Pattern(IPatternData pattern, IDesignRegionData[] regions)
        {
            // Only the main take-down table is written; the entries in items act as a lookup
            // source and are never modified.
            var refTable = pattern.Tables.TableOfRef<ITableRefTakeDownMain>(TableKind.TakeDownMain);

            foreach (var sourceItem in items)
            {
                // Entries are matched by code alone. When several table entries share a code, only
                // the first is updated, and a source code with no table entry is skipped without
                // any error.
                var targetItem = refTable.FirstOrDefault(p => p.code == sourceItem.code);
                if (targetItem != null)
                {
                    // Entries that are neither primary nor secondary are left unchanged, even when
                    // their code matches.
                    if (targetItem.IsPrimary || targetItem.IsSecondary)
                    {
                        foreach (var region in regions)
                        {
                            // A region counts as present when its key matches an existing node
                            // key. Every region either updates its node or gets a new one, so
                            // after this loop each region has exactly one node touched by this
                            // source item.
                            var nodeItem = targetItem.nodeItems.FirstOrDefault(p => p.nodeKey.Key == region.RegionKey.Key);

                            if (nodeItem != null)
                            {
                                // The mask is copied even when it is null. With a null mask the
                                // kind, reference key and pattern id on the node keep their
                                // earlier values, and on a new node they keep whatever NewNode
                                // set.
                                nodeItem.mask = sourceItem.setting.mask;
                                if (sourceItem.setting.mask != null)
                                {
                                    // A nonzero mask value marks the node as secondary and points
                                    // it at the fixed base code. A zero value marks it as primary
                                    // and takes the pattern id from the source, leaving refKey as
                                    // it was.
                                    if (sourceItem.setting.mask.Value != 0)
                                    {
                                        nodeItem.refKey = sourceItem.setting.refKey;
                                        nodeItem.refMasksPatternId = TdMaskender.SEC_MARK_BASE_CODE;
                                        nodeItem.ini_type = WMNType.SEC;
                                    }
                                    else
                                    {
                                        nodeItem.refMasksPatternId = sourceItem.setting.refMasksPatternId;
                                        nodeItem.ini_type = WMNType.PRI;
                                    }
                                }
                                nodeItem.Bc = sourceItem.setting.bc;
                                nodeItem.Cofs = sourceItem.setting.cOfs;
                                nodeItem.eph = sourceItem.setting.eph;
                                nodeItem.xOfs = sourceItem.setting.xOfs;
                                nodeItem.yOfs = sourceItem.setting.yOfs;
                                nodeItem.showFigure = sourceItem.setting.showFigure;
                                nodeItem.waferMapVisible = sourceItem.setting.waferMapVisible;
                                // NaN stands for "no resistance given", so the node keeps its
                                // current resistance instead of being overwritten.
                                if (!double.IsNaN(sourceItem.setting.resistance))
                                {
                                    nodeItem.resistance = sourceItem.setting.resistance;
                                }
                            }
                            else
                            {
                                //添加掩膜
                                nodeItem = targetItem.NewNode(region.RegionKey);
                                nodeItem.mask = sourceItem.setting.mask;
                                if (sourceItem.setting.mask != null)
                                {
                                    if (sourceItem.setting.mask.Value != 0)
                                    {
                                        nodeItem.refKey = sourceItem.setting.refKey;
                                        nodeItem.refMasksPatternId = TdMaskender.SEC_MARK_BASE_CODE;
                                        nodeItem.ini_type = WMNType.SEC;
                                    }
                                    else
                                    {
                                        nodeItem.refMasksPatternId = sourceItem.setting.refMasksPatternId;
                                        nodeItem.ini_type = WMNType.PRI;
                                    }
                                }
                                nodeItem.Bc = sourceItem.setting.bc;
                                nodeItem.Cofs = sourceItem.setting.cOfs;
                                nodeItem.eph = sourceItem.setting.eph;
                                nodeItem.xOfs = sourceItem.setting.xOfs;
                                nodeItem.yOfs = sourceItem.setting.yOfs;
                                nodeItem.showFigure = sourceItem.setting.showFigure;
                                nodeItem.waferMapVisible = sourceItem.setting.waferMapVisible;
                                if (!double.IsNaN(sourceItem.setting.resistance))
                                {
                                    nodeItem.resistance = sourceItem.setting.resistance;
                                }

                                // NewNode only builds the node. Without this Add, the new node
                                // would never be stored on the entry.
                                targetItem.Add(nodeItem);
                            }
                        }
                    }
                }
            }
            // The method always returns true, whether or not anything matched.
            return true;
        }
    }
}
