using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.Business
{
    public class FloatingFormUpdater : IFloatingFormUpdater
    {
        private readonly List<EvidenceMessage> _evidenceMessages = new List<EvidenceMessage>();
        private Position<int> _formSourcePosition;

        private IStateDataBase _baseState;
        private IPatternElementData _formSourcePatternElement;
        private IPatternElementData _formTargetPatternElement;

        private NeedleActionId _frontNeedleAction = NeedleActionId.KnitStitch;
        private NeedleActionId _rearNeedleAction = NeedleActionId.KnitStitch;
        private SymbolId _frontSymbolId;
        private FKey16 _fKey;

        public FloatingFormUpdater()
        {

        }

        /// <summary>
        /// The fill element gives one symbol and key, or a front and rear needle action, that later
        /// fills connection areas. Each failure adds a message to Errors instead of throwing. The
        /// form source is cloned, so the returned element is changed while the source is only read.
        /// </summary>
        public IPatternElementData DoUpdate(IStateDataBase sourceState, ISingleShape singleShape, IFloatingFormItem formItem)
        {
            _baseState = sourceState;
            _formSourcePosition = formItem.Position;
            //检测调整选区生成的，是否有一个无参数的tube包含在其中,如果有就有参数
            if (!singleShape.FillElementId.IsEmpty)
            {
                IKnittingElementHost source;
                var knittingElementHosts = sourceState.GetKnittingElementsDataPresenter();
                if (singleShape.FillElementId.IsGuid)
                {
                    var fillElementId = singleShape.FillElementId.ToGuid();
                    source = knittingElementHosts.GetKnittingElementHosts().FirstOrDefault(
                        it => it.GetElementInformation().FillInfo.FillElementId.ToGuid()== fillElementId);
                    // The fill element is not placed in this state, so the allocation table is
                    // used to find what it is.
                    if (source == null)
                    {
                        //我们假定一种情况，复制包含无参数tube的图层到新的花，然后加载，由于ide中目前没有保存无参数tube的位置信息，如果加载，就会找不到无参数tube，因此情给出evidence，然后跳过。
                        var fKnittingElement = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>()[fillElementId];

                        if (fKnittingElement == null)
                        {
                            _evidenceMessages.Add(new FillElementIdIsNotExits(fillElementId));
                        }
                        else
                        {
                            switch (fKnittingElement.DragAndDropFormat)
                            {
                                case DragAndDropFormat.KnittingElement:
                                    var knittingElement = (IFatKnittingElement)fKnittingElement;
                                    // A tube without parameters is looked up again among the
                                    // placed hosts. First throws if it is still not found.
                                    if (DependencyInjectionFactory.GetInstance<ILocalizer>().IsNoParameterFKnittingElement(knittingElement.Function, knittingElementHosts))
                                    {
                                        //find no arg tube and FillInfo
                                        source = knittingElementHosts.GetKnittingElementHosts().First(it => it.GetElementInformation().FillInfo.FillElementId.ToGuid() == fillElementId);
                                    }
                                    break;
                                case DragAndDropFormat.NeedleAction:
                                    var fatNeedleAction = (IFatNeedleAction)fKnittingElement;
                                    _frontNeedleAction = fatNeedleAction.FrontNeedleAction;
                                    _rearNeedleAction = fatNeedleAction.RearNeedleAction;
                                    break;
                                case DragAndDropFormat.Text:
                                case DragAndDropFormat.Insert:
                                    _evidenceMessages.Add(new TypeNotReadOnlyFillElement(fillElementId));
                                    break;
                                case DragAndDropFormat.Link:
                                    IFatLink link;
                                    // Nested links are followed down to the first element that is
                                    // not a link. Link keeps the last link seen, so its TubeId is
                                    // the one used.
                                    do
                                    {
                                        link = (IFatLink)fKnittingElement;
                                        fKnittingElement = link.Child;
                                    } while (fKnittingElement.DragAndDropFormat == DragAndDropFormat.Link);
                                    if (fKnittingElement.DragAndDropFormat == DragAndDropFormat.NeedleAction)
                                    {
                                        var childNeedleAction = (IFatNeedleAction)fKnittingElement;
                                        _frontNeedleAction = childNeedleAction.FrontNeedleAction;
                                        _rearNeedleAction = childNeedleAction.RearNeedleAction;
                                    }
                                    else if (fKnittingElement.DragAndDropFormat == DragAndDropFormat.KnittingElement)
                                    {
                                        //find tube
                                        fillElementId = link.TubeId;
                                        // The tube id of the innermost link takes the place of the
                                        // fill id, and the KnittingElement case runs again with
                                        // it.
                                        goto case DragAndDropFormat.KnittingElement;
                                    }
                                    break;
                                case DragAndDropFormat.Macro:
                                //暂时不考虑module嵌套的情况
                                default:
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    source = knittingElementHosts.GetKnittingElementHostFromAssignId(singleShape.FillElementId.ToKey());
                }

                if (source != null)
                {
                    IDesignRegionData designRegion;
                    if (_baseState is IDesignStateData)
                    {
                        // Positions above the first design state are clamped to DesignState0, so
                        // the region is always a design region.
                        designRegion = (IDesignRegionData)_baseState.GetPatternDataElement(_formSourcePosition.Y < (int)PatternDataElements.DesignState0 ? (int)PatternDataElements.DesignState0 : _formSourcePosition.Y);
                    }
                    else if (_baseState is IExpandedStateData expandedStateData)
                    {
                        designRegion = expandedStateData.GetDesignRegion();
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }

                    var sourceRegion = GetSourceRegion(singleShape.FillElementId.KnittingTechnology, singleShape.FillElementId.Mirror, designRegion);
                    if (sourceRegion == SourceRegion.Undefined)
                    {
                        _evidenceMessages.Add(new PatternPlacementFloatingFormAssociatedSourceRegionUndefinedEvidenceMessage(singleShape.FillElementId.ToGuid()));
                    }
                    else
                    {
                        var sourcePatternElement = source.GetPatterDataElement(sourceRegion.ToPatternDataElements());
                        if (sourcePatternElement == null)
                        {
                            _evidenceMessages.Add(new PatternPlacementFloatingFormAssociatedSourceRegionUndefinedEvidenceMessage(singleShape.FillElementId.ToGuid()));
                        }
                        else
                        {
                            // Only a 1×1 fill element can be used, because one symbol and key are
                            // copied to every needle of the area.
                            if (sourcePatternElement.GetWidth() != 1 || sourcePatternElement.GetHeight() != 1)
                            {
                                _evidenceMessages.Add(new PatternPlacementFloatingFormFillElementMatrixMoreThanOneEvidenceMessage(singleShape.FillElementId.ToGuid()));
                            }
                            else
                            {
                                _frontSymbolId = ((ISimpleRowData)sourcePatternElement.GetFirstRowData()).GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId)[0];
                                _fKey = sourcePatternElement.GetWhollySymmetric().Key;
                            }
                        }
                    }
                }
            }

            // Both elements must be set before the pass. The source is read for decisions, and the
            // clone takes all the writes.
            _formSourcePatternElement = formItem.FormSourcePatternElement;
            
            _formTargetPatternElement = formItem.FormSourcePatternElement.Clone();

            FormSourceToNeedleActionByThisPatternElement(formItem.IsFormSourceInSelection);

            return _formTargetPatternElement;
        }
        public IEnumerable<IEvidenceMessageBase> Errors => _evidenceMessages.AsEnumerable();

        private void FormSourceToNeedleActionByThisPatternElement(bool isFormSourceInSelection)
        {
            var knittingElementHosts = _baseState.GetKnittingElementsDataPresenter();
            var designStateRowDatas = _baseState.GetRowDatas().ToArray();
            var height = _formSourcePatternElement.GetHeight();
            var width = _formSourcePatternElement.GetWidth();
            IModuleIdentify moduleIdentify = null;

            HashSet<ushort> moduleHashSet = null;

            if (isFormSourceInSelection)
            {
                moduleIdentify = DependencyInjectionFactory.GetInstance<IModuleIdentify>();
                moduleIdentify.Init(_baseState);
                // Only tubes with parameters count as modules. Tubes without parameters are left
                // out, so they never get a connection area filled.
                moduleHashSet = knittingElementHosts.GetKnittingElementHosts().Where(it => it.GetInformation() == TubeInfoFormat.SingleTubeWithParameter).Select(it => it.GetNeedleArea().KeyId.Key)
                    .ToHashSet();//不处理无参数TUBE
                // With no parametric module in the pattern, the connection pass below is switched
                // off for every row.
                if (moduleHashSet.Count == 0)
                {
                    isFormSourceInSelection = false;
                }
            }


            for (var row = 0; row < height; row++)
            {
                var sourceRow = row + _formSourcePosition.Y;
                // Rows of the shape that fall above or below the design rows are skipped instead
                // of failing.
                if (sourceRow < 0 || sourceRow >= designStateRowDatas.Length)
                {
                    continue;
                }

                var needles = ((ISimpleRowData)designStateRowDatas[sourceRow]).GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexFront);
                var needleBeds = ((ISimpleRowData)designStateRowDatas[sourceRow]).GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexRear);
                var jacquardKeys = ((ISimpleRowData)designStateRowDatas[sourceRow]).GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey);
                var targetRow = _formSourcePatternElement.GetFirstRowAndOrCreate(row);
                if (targetRow.Contains(NeedleDataKind.RasterReferenceKey))
                {
                    var rasterReferenceKeys = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataRasterReferenceKey>(NeedleDataKind.RasterReferenceKey);

                    INeedleDataNeedleActionFrontRw frontNeedleAction = null;
                    INeedleDataNeedleActionRearRw rearNeedleAction = null;
                    INeedleDataSymbolIdRw symbolId = null;

                    for (var needle = 0; needle < width; needle++)
                    {
                        // Needles outside the shape's raster are left as they are.
                        if (rasterReferenceKeys[needle].Key == 0)
                        {
                            continue;
                        }

                        // A needle with no front or rear colour index is an empty needle. Both
                        // beds are set to all-needle actions, and the symbol is cleared.
                        if (needles[needle + _formSourcePosition.X].Key == 0 && needleBeds[needle + _formSourcePosition.X].Key == 0)
                        {
                            // The writable row copies are made only when the first needle needs
                            // one. Rows with no change are never written back.
                            if (frontNeedleAction == null)
                            {
                                frontNeedleAction = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionFront).ToRw();
                                rearNeedleAction = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionRear).ToRw();
                                symbolId = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).ToRw();
                            }

                            frontNeedleAction.Initial(needle, NeedleActionId.FrontNeedleAll);
                            rearNeedleAction.Initial(needle, NeedleActionId.RearNeedleAll);
                            symbolId.Fill(needle, SymbolId.Undefined);
                        }

                        // Jacquard needles get an upside stitch on both beds. This runs after the
                        // empty-needle check, so a needle that is both ends up with the jacquard
                        // actions.
                        if (jacquardKeys[needle + _formSourcePosition.X].Key != 0)
                        {
                            if (frontNeedleAction == null)
                            {
                                frontNeedleAction = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionFront).ToRw();
                                rearNeedleAction = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionRear).ToRw();
                                symbolId = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).ToRw();
                            }
                            frontNeedleAction.Initial(needle, NeedleActionId.UpsideStitch);
                            rearNeedleAction.Initial(needle, NeedleActionId.UpsideStitch);
                            symbolId.Fill(needle, SymbolId.Undefined);
                        }
                    }
                    if (frontNeedleAction != null)
                    {
                        targetRow.SetData(NeedleDataKind.NeedleActionFront, frontNeedleAction);
                        targetRow.SetData(NeedleDataKind.NeedleActionRear, rearNeedleAction);
                        targetRow.SetData(NeedleDataKind.SymbolId, symbolId);
                    }
                }
                if (isFormSourceInSelection)
                {
                    // Rows of the source with no symbols hold no module, so there is nothing to
                    // connect.
                    if (((ISimpleRowData)designStateRowDatas[sourceRow]).GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).IsEmpty())
                    {
                        continue;
                    }
                    var frontNeedleAction = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionFront);
                    var rearNeedleAction = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionRear);
                    var symbolId = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);

                    var shapeLineLeftList = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataShapeLineKeyLeft>(NeedleDataKind.ShapeLineKeyLeft);
                    var shapeLineRightList = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataShapeLineKeyRight>(NeedleDataKind.ShapeLineKeyRight);

                    INeedleDataShapeLineKeyTop shapeLineUpList = null;
                    if (targetRow.Contains(NeedleDataKind.ShapeLineKeyTop))
                    {
                        shapeLineUpList = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataShapeLineKeyTop>(NeedleDataKind.ShapeLineKeyTop);
                    }

                    INeedleDataShapeLineKeyBottom shapeLineDownList = null;
                    if (targetRow.Contains(NeedleDataKind.ShapeLineKeyBottom))
                    {
                        shapeLineDownList = ((ISimpleRowData)targetRow).GetOrDefault<INeedleDataShapeLineKeyBottom>(NeedleDataKind.ShapeLineKeyBottom);
                    }

                    var keKeys = ((ISimpleRowData)designStateRowDatas[sourceRow]).GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKey);
                    var keOffsetsX = ((ISimpleRowData)designStateRowDatas[sourceRow]).GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetX);
                    for (var needle = 0; needle < width; needle++)
                    {
                        // Only needles that already have an action in the form source are looked
                        // at.
                        if (frontNeedleAction[needle] != NeedleActionId.Undefined)
                        {
                            var targetNeedle = needle + _formSourcePosition.X;
                            //和描绘不一样，target已经没有偏移了，偏移已经是memory里
                            if (frontNeedleAction[needle] != NeedleActionId.SingleStitch || rearNeedleAction[needle] != NeedleActionId.SingleStitch ||
                                symbolId[needle] != SymbolId.Undefined)
                            {
                                // Only the low 16 bits of the KeKey are compared with the module
                                // set, so two keys that differ only in their high bits match the
                                // same module. Needles that already carry an action other than
                                // SingleStitch, or that have a symbol, are taken as part of a
                                // module here without the neighbour checks below.
                                if (moduleHashSet.Contains((ushort)(keKeys[targetNeedle].Key & 0x0000ffff)))
                                {
                                    SetConnectionArea(row, needle);
                                }
                            }
                            else
                            {
                                if (targetNeedle > 0)
                                {
                                    //左边向左
                                    var shapeLineTopLeftKey = shapeLineLeftList[needle];
                                    if (shapeLineTopLeftKey.Key != 0)
                                    {
                                        if (frontNeedleAction[needle - 1] == NeedleActionId.SingleStitch)
                                        {
                                            var fKey16Left = keKeys[targetNeedle];
                                            // Two needles belong to one module placement only when
                                            // both carry the same non-zero key and their X offsets
                                            // within that element differ by exactly one. For
                                            // example, offsets 4 and 3 pass, while offsets 4 and 2
                                            // mean the same element is repeated and there is no
                                            // joint.
                                            if (fKey16Left.Key != 0 && fKey16Left.Key == keKeys[targetNeedle - 1].Key)
                                            {
                                                if (keOffsetsX[targetNeedle] - keOffsetsX[targetNeedle - 1] == 1)
                                                {
                                                    if (moduleHashSet.Contains(fKey16Left.Key))
                                                    {
                                                        SetConnectionArea(row, needle);
                                                    }
                                                    // Once a matching neighbour is found, the needle is
                                                    // settled. The right, up and down checks are skipped
                                                    // even if the key is not a parametric module.
                                                    continue;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            var fKey16Right = keKeys[targetNeedle - 1];
                                            if (fKey16Right.Key != 0)
                                            {
                                                if (fKey16Right.Key == keKeys[targetNeedle].Key)
                                                {
                                                    // The neighbour here is not SingleStitch, so the
                                                    // comparison is mirrored. The needle to the left
                                                    // must have an offset one greater than the current
                                                    // needle.
                                                    if (keOffsetsX[targetNeedle - 1] == keOffsetsX[targetNeedle] + 1)
                                                    {
                                                        if (moduleHashSet.Contains(fKey16Right.Key))
                                                        {
                                                            SetConnectionArea(row, needle);
                                                        }
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // The bound is exclusive, so targetNeedle + 1 stays inside the
                                // needle area. The source rows are indexed at targetNeedle + 1,
                                // and the form rows at needle + 1.
                                if (targetNeedle < _baseState.GetNeedleAreaBound() - 1)
                                {
                                    //右边向右
                                    var shapeLineTopRightKey = shapeLineRightList[needle];
                                    if (shapeLineTopRightKey.Key != 0)
                                    {
                                        if (frontNeedleAction[needle + 1] == NeedleActionId.SingleStitch)
                                        {
                                            var fKey16Left = keKeys[targetNeedle];
                                            if (fKey16Left.Key != 0 && fKey16Left.Key == keKeys[targetNeedle + 1].Key)
                                            {
                                                if (keOffsetsX[targetNeedle] == keOffsetsX[targetNeedle + 1] - 1)
                                                {
                                                    if (moduleHashSet.Contains(fKey16Left.Key))
                                                    {
                                                        SetConnectionArea(row, needle);
                                                    }
                                                    continue;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            var fKey16Right = keKeys[targetNeedle + 1];
                                            if (fKey16Right.Key != 0)
                                            {
                                                if (fKey16Right.Key == keKeys[targetNeedle].Key)
                                                {
                                                    if (keOffsetsX[targetNeedle + 1] - 1 == keOffsetsX[targetNeedle])
                                                    {
                                                        if (moduleHashSet.Contains(fKey16Right.Key))
                                                        {
                                                            SetConnectionArea(row, needle);
                                                        }
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (shapeLineUpList != null)
                                {
                                    var shapeLineTopKey = shapeLineUpList[needle];
                                    if (shapeLineTopKey.Key != 0)
                                    {
                                        var fKey16 = keKeys[targetNeedle];
                                        if (fKey16.Key != 0)
                                        {
                                            // Up and down joints cannot be told from offsets in
                                            // one row, so the module search walks the rows. The
                                            // search must first place the needle in a module
                                            // before SearchModuleUp or SearchModuleDown is asked.
                                            if (moduleIdentify.SearchModule(targetNeedle, sourceRow))
                                            {
                                                if (moduleIdentify.SearchModuleUp(sourceRow))
                                                {
                                                    if (moduleHashSet.Contains(keKeys[targetNeedle].Key))
                                                    {
                                                        SetConnectionArea(row, needle);
                                                    }
                                                    // There is no continue after the down check below,
                                                    // because it is the last test for this needle.
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                }

                                if (shapeLineDownList != null)
                                {
                                    var shapeLineBottomKey = shapeLineDownList[needle];
                                    if (shapeLineBottomKey.Key != 0)
                                    {
                                        var fKey16 = keKeys[targetNeedle];
                                        if (fKey16.Key != 0)
                                        {
                                            if (moduleIdentify.SearchModule(targetNeedle, sourceRow))
                                            {
                                                if (moduleIdentify.SearchModuleDown(sourceRow))
                                                {
                                                    if (moduleHashSet.Contains(keKeys[targetNeedle].Key))
                                                    {
                                                        SetConnectionArea(row, needle);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// The given needle is widened to the whole placed element it belongs to. The element's
        /// origin comes from subtracting its offsets, the element's size extends that range, and
        /// the result is clipped to the shape. For example, needle 5 with offset X 2 in an element
        /// 4 wide covers needles 3 to 6.
        /// </summary>
        private void SetConnectionArea(int row, int needle)
        {
            var height = _formSourcePatternElement.GetHeight();
            var width = _formSourcePatternElement.GetWidth();
            var sourceSymbolRow = row + _formSourcePosition.Y;
            var sourceSymbolNeedle = needle + _formSourcePosition.X;
            var sourceRow = _baseState.GetRowData(sourceSymbolRow);
            var fKeys = ((ISimpleRowData)sourceRow).GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKey);
            var offsetXs = ((ISimpleRowData)sourceRow).GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetX);
            var offsetYs = ((ISimpleRowData)sourceRow).GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetY);

            var fromFKey = fKeys[sourceSymbolNeedle];
            // A needle with no element key has no element to widen to.
            if (fromFKey.Key == 0) return;
            var element = _baseState
                .GetKnittingElementsDataPresenter().GetPatternDataFromFKey16(fromFKey, false);

            var rightOffset = element.GetWidth();
            var downOffset = element.GetHeight();
            var rawElementOffsetPosition = new Position<int>();
            rawElementOffsetPosition.Init(needle - offsetXs[sourceSymbolNeedle], row - offsetYs[sourceSymbolNeedle]);

            var elementOffsetPosition = new Position<int>();
            elementOffsetPosition.Init(rawElementOffsetPosition.X + rightOffset - 1, rawElementOffsetPosition.Y + downOffset - 1);
            // The clipping is done after the far corner is worked out from the unclipped origin.
            // Clipping first would shift the far corner.
            rawElementOffsetPosition.X = rawElementOffsetPosition.X.Max(0);
            rawElementOffsetPosition.Y = rawElementOffsetPosition.Y.Max(0);

            elementOffsetPosition.X = elementOffsetPosition.X.Min(width - 1);
            elementOffsetPosition.Y = elementOffsetPosition.Y.Min(height - 1);



            for (int downElement = rawElementOffsetPosition.Y; downElement <= elementOffsetPosition.Y; downElement++)
            {
                // Rows past the end of the state stop the fill, so the shape may be filled only
                // partly.
                if (downElement + _formSourcePosition.Y >= _baseState.GetRowCount())
                {
                    break;
                }

                fKeys = ((ISimpleRowData)_baseState.GetRowData(downElement + _formSourcePosition.Y)).GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKey);
                var formRow = _formSourcePatternElement.GetFirstRowAndOrCreate(downElement);
                var frontNeedleAction = ((ISimpleRowData)formRow).GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionFront);
                var symbolIds = ((ISimpleRowData)formRow).GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
                var rasterReferenceKeys = ((ISimpleRowData)formRow).GetOrDefault<INeedleDataRasterReferenceKey>(NeedleDataKind.RasterReferenceKey);
                var formRow2 = _formTargetPatternElement.GetFirstRowAndOrCreate(downElement);
                var formFrontNeedleAction = ((ISimpleRowData)formRow2).GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionFront).ToRw();
                var formRearNeedleAction = ((ISimpleRowData)formRow2).GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionRear).ToRw();
                var formSymbolIds = ((ISimpleRowData)formRow2).GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).ToRw();
                var formFKeys = ((ISimpleRowData)formRow2).GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKey).ToRw();
                var formOffsetXs = ((ISimpleRowData)formRow2).GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetX).ToRw();
                var formOffsetYs = ((ISimpleRowData)formRow2).GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetY).ToRw();
                for (int rightElement = rawElementOffsetPosition.X; rightElement <= elementOffsetPosition.X; rightElement++)
                {
                    if (fKeys[rightElement + _formSourcePosition.X].Key != 0)
                    {
                        // Needles that already hold a single stitch, a symbol or a raster
                        // reference in the source are kept as they are.
                        if (frontNeedleAction[rightElement] == NeedleActionId.SingleStitch)
                            continue;
                        if (symbolIds[rightElement] != SymbolId.Undefined)
                            continue;
                        if (rasterReferenceKeys[rightElement].Key != 0)
                            continue;
                        if (_frontSymbolId == SymbolId.Undefined)
                        {
                            // With no fill symbol, the needle action is written on every needle
                            // when the printing method's first value is 0. Otherwise it goes only
                            // on even needles, and odd needles get all-needle actions.
                            if (_formTargetPatternElement.GetPrintingMethod().GetFirst() == 0 || rightElement % 2 == 0)
                            {
                                formFrontNeedleAction.Initial(rightElement, _frontNeedleAction);
                                formRearNeedleAction.Initial(rightElement, _rearNeedleAction);
                                formOffsetXs.Fill(rightElement, (ushort)0);
                                formOffsetYs.Fill(rightElement, (ushort)0);
                                formSymbolIds.Fill(rightElement, SymbolId.Definition);
                                formFKeys.Fill(rightElement, FKey16.Initial());
                            }
                            else
                            {
                                formFrontNeedleAction.Initial(rightElement, NeedleActionId.FrontNeedleAll);
                                formRearNeedleAction.Initial(rightElement, NeedleActionId.RearNeedleAll);
                                formOffsetXs.Fill(rightElement, (ushort)0);
                                formOffsetYs.Fill(rightElement, (ushort)0);
                                formSymbolIds.Fill(rightElement, SymbolId.Undefined);
                                formFKeys.Fill(rightElement, FKey16.Initial());
                            }
                        }
                        else
                        {
                            formFrontNeedleAction.Initial(rightElement, NeedleActionId.FrontNeedleAll);
                            formRearNeedleAction.Initial(rightElement, NeedleActionId.RearNeedleAll);
                            formOffsetXs.Fill(rightElement, (ushort)0);
                            formOffsetYs.Fill(rightElement, (ushort)0);
                            formSymbolIds.Fill(rightElement, _frontSymbolId);
                            formFKeys.Fill(rightElement, _fKey);
                        }
                    }
                }

                // Only lists that hold data are written back, so empty lists do not replace what
                // the row has.
                if (formFrontNeedleAction.Any())
                {
                    formRow2.SetData(NeedleDataKind.NeedleActionFront, formFrontNeedleAction);
                }
                if (formRearNeedleAction.Any())
                {
                    formRow2.SetData(NeedleDataKind.NeedleActionRear, formRearNeedleAction);
                }
                if (formSymbolIds.Any())
                {
                    formRow2.SetData(NeedleDataKind.SymbolId, formSymbolIds);
                }
                if (formFKeys.Any())
                {
                    formRow2.SetData(NeedleDataKind.KeKey, formFKeys);
                }
                if (formOffsetXs.Any())
                {
                    formRow2.SetData(NeedleDataKind.KeOffsetX, formOffsetXs);
                }
                if (formOffsetYs.Any())
                {
                    formRow2.SetData(NeedleDataKind.KeOffsetY, formOffsetYs);
                }
            }
        }

        /// <summary>
        /// A technology from the fill id takes priority. Without one, the technology comes from the
        /// design region, where anything other than Tubular counts as Flat. Mirror kinds other than
        /// None or Vertical give Undefined.
        /// </summary>
        private SourceRegion GetSourceRegion(Data.PatternData.KnittingTechnology? knittingTechnology, MirrorKind? mirror, IDesignRegionData designRegion)
        {
            var technology = knittingTechnology ?? (designRegion.KnittingTechnology == KnittingTechnology.Tubular ? KnittingTechnology.Tubular : KnittingTechnology.Flat);
            switch (technology)
            {
                case KnittingTechnology.Flat:
                    switch (mirror)
                    {
                        case null:
                        case MirrorKind.None:
                            return SourceRegion.Full;
                        case MirrorKind.Vertical:
                            return SourceRegion.FullR;
                    }
                    return SourceRegion.Undefined;
                case KnittingTechnology.Tubular:
                    switch (mirror)
                    {
                        case null:
                        case MirrorKind.None:
                            return SourceRegion.Full;
                        case MirrorKind.Vertical:
                            return SourceRegion.FullD;
                    }
                    return SourceRegion.Undefined;
                default:
                    return SourceRegion.Undefined;
            }
        }
    }
}
