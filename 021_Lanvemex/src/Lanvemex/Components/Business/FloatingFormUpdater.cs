/*
 * Builds an edited copy of a floating form being placed on a pattern state, rewriting the form
 * cells where a form module already in the state meets the form. DoUpdate first resolves the
 * shape's fill into the needle actions, symbol and key that connection cells should receive. The
 * fill can be an element ID, a chain of links, a needle action or a host key, and evidence
 * messages are recorded when it cannot be resolved. It then clones the form.
 * FormSourceToNeedleActionByThisPatternElement walks the form's rows against the base state at the
 * form's bottom-left offset and calls SetConnectionArea for each cell found to touch a module, and
 * SetConnectionArea fills that module's footprint in the clone. The fields carry state between
 * these steps, so Errors is meaningful only after DoUpdate has run.
 */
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
    /// <summary>
    /// Each DoUpdate overwrites the base state, position and form fields. The fill needle actions,
    /// symbol and key are set only on some paths, so values from an earlier call on the same
    /// instance remain when a later call does not reach those assignments.
    /// </summary>
    public class FloatingFormUpdater : IFloatingFormUpdater
    {
        /// <summary>
        /// Evidence collected during DoUpdate and exposed through Errors. DoUpdate adds to it
        /// without clearing it, so messages from several calls on one instance accumulate.
        /// </summary>
        private readonly List<EvidenceMessage> _evidenceMessages = new List<EvidenceMessage>();
        /// <summary>
        /// Maps form coordinates to base coordinates: form row r and needle n correspond to base
        /// row r + Y and needle n + X throughout the class. Y may be negative, and form rows that
        /// fall outside the base state are skipped.
        /// </summary>
        private Position<int> _formSourcePosition;

        /// <summary>
        /// The state the form is placed on, read for color indexes, jacquard keys, element keys and
        /// element offsets.
        /// </summary>
        private IStateDataBase _baseState;
        /// <summary>
        /// The form as passed in, which drives every check. The raster-reference pass can also
        /// write needle actions and symbols back into its rows.
        /// </summary>
        private IPatternElementData _formSourcePatternElement;
        /// <summary>
        /// Clone of the form, taken before any checks run. SetConnectionArea writes only into this
        /// element, and DoUpdate returns it.
        /// </summary>
        private IPatternElementData _formTargetPatternElement;

        /// <summary>
        /// Needle actions written into connection cells when no fill symbol was resolved. They stay
        /// KnitStitch unless the fill resolves to a needle action, either directly or through
        /// links.
        /// </summary>
        private NeedleActionId _frontNeedleAction = NeedleActionId.KnitStitch;
        private NeedleActionId _rearNeedleAction = NeedleActionId.KnitStitch;
        /// <summary>
        /// Symbol of a 1x1 fill element, read from its single cell. When it is anything but
        /// Undefined, SetConnectionArea writes it together with _fKey into each connection cell
        /// instead of the needle actions above.
        /// </summary>
        private SymbolId _frontSymbolId;
        /// <summary>
        /// Key of the host whose element supplied _frontSymbolId.
        /// </summary>
        private FKey16 _fKey;

        public FloatingFormUpdater()
        {

        }

        /// <summary>
        /// Resolves the fill, clones the form, marks connection cells in the clone and returns the
        /// clone. Once a fill host is found, sourceState must be an IDesignStateData or an
        /// IExpandedStateData, otherwise NotSupportedException is thrown. Problems that do not stop
        /// the update are recorded in Errors rather than thrown.
        /// </summary>
        public IPatternElementData DoUpdate(IStateDataBase sourceState, ISingleShape singleShape, IFloatingFormItem formItem)
        {
            _baseState = sourceState;
            // The position is stored first because both the region lookup below and the later
            // passes depend on it.
            _formSourcePosition = formItem.LeftBottomFormLocation;
            //检测调整选区生成的，是否有一个无参数的tube包含在其中,如果有就有参数
            if (!singleShape.FillKnittingElementOrNeedleAction.IsEmpty)
            {
                // Host whose active 1x1 element supplies the fill symbol. It stays null when the
                // fill resolves to a needle action or to nothing, in which case only the needle
                // action fields can change.
                IKnittingElementHost source;
                var knittingElementHosts = sourceState.FindKnittingElementsDataPresenter();
                // An ID fill is looked up among the hosts placed in this state, while a key fill
                // goes straight to GetKnittingElementHost in the else branch.
                if (singleShape.FillKnittingElementOrNeedleAction.IsId)
                {
                    var fillElementId = singleShape.FillKnittingElementOrNeedleAction.Id;
                    // Hosts without an ID are compared through the default ID value supplied by
                    // GetValueOrDefault.
                    source = knittingElementHosts.KnittingElementHosts.FirstOrDefault(
                        it => it.KnittingElementId.GetValueOrDefault().Id== fillElementId);
                    // No placed host carries this ID, so the element is fetched from the
                    // allocation table provided by DependencyInjectionFactory to find out what
                    // kind of fill it is.
                    if (source == null)
                    {
                        //我们假定一种情况，复制包含无参数tube的图层到新的花，然后加载，由于ide中目前没有保存无参数tube的位置信息，如果加载，就会找不到无参数tube，因此情给出evidence，然后跳过。
                        var fKnittingElement = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>()[fillElementId];

                        if (fKnittingElement == null)
                        {
                            // For an unknown ID, the ID is recorded and source stays null, so no
                            // symbol or key is taken and the needle actions keep their current
                            // values.
                            _evidenceMessages.Add(new FillElementIdIsNotExits(fillElementId));
                        }
                        else
                        {
                            // Each element type sets a different part of the fill state. Items may
                            // yield a host, needle actions yield front and rear actions, text and
                            // insert are reported, links are followed, and macros and other types
                            // are ignored.
                            switch (fKnittingElement.ElementType)
                            {
                                case DragAndDropFormat.KnittingElementDBItem:
                                    var knittingElement = (IFatKnittingElement)fKnittingElement;
                                    // Only an element that the localizer classifies as a
                                    // no-parameter element is searched for again among the hosts;
                                    // other items leave source null. First, unlike FirstOrDefault,
                                    // throws InvalidOperationException when no host has
                                    // fillElementId.
                                    if (DependencyInjectionFactory.GetInstance<ILocalizer>().IsNoParameterFKnittingElement(knittingElement.KnittingElementSubType, knittingElementHosts))
                                    {
                                        //find no arg tube and FillInfo
                                        source = knittingElementHosts.KnittingElementHosts.First(it => it.KnittingElementId.GetValueOrDefault().Id == fillElementId);
                                    }
                                    break;
                                case DragAndDropFormat.KnittingElementDbNeedleAction:
                                    var fatNeedleAction = (IFatNeedleAction)fKnittingElement;
                                    // For a needle-action fill, its two actions replace the
                                    // KnitStitch defaults used for connection cells.
                                    _frontNeedleAction = fatNeedleAction.FrontNeedleAction;
                                    _rearNeedleAction = fatNeedleAction.RearNeedleAction;
                                    break;
                                case DragAndDropFormat.Text:
                                case DragAndDropFormat.Insert:
                                    // Text and insert elements cannot act as a fill, so the ID is
                                    // reported and nothing else changes.
                                    _evidenceMessages.Add(new TypeNotReadOnlyFillElement(fillElementId));
                                    break;
                                case DragAndDropFormat.KnittingElementDBLink:
                                    // After the loop, link holds the last link in the chain. Its
                                    // SourceId becomes the fill ID when the chain ends at an item.
                                    IFatLink link;
                                    // Follows SourceFatElement until the element is no longer a
                                    // link. For example, link A pointing to link B pointing to a
                                    // needle action stops with link = B and fKnittingElement =
                                    // that needle action.
                                    do
                                    {
                                        link = (IFatLink)fKnittingElement;
                                        fKnittingElement = link.SourceFatElement;
                                    } while (fKnittingElement.ElementType == DragAndDropFormat.KnittingElementDBLink);
                                    if (fKnittingElement.ElementType == DragAndDropFormat.KnittingElementDbNeedleAction)
                                    {
                                        var childNeedleAction = (IFatNeedleAction)fKnittingElement;
                                        _frontNeedleAction = childNeedleAction.FrontNeedleAction;
                                        _rearNeedleAction = childNeedleAction.RearNeedleAction;
                                    }
                                    else if (fKnittingElement.ElementType == DragAndDropFormat.KnittingElementDBItem)
                                    {
                                        //find tube
                                        fillElementId = link.SourceId;
                                        // Re-enters the item case with the last link's SourceId,
                                        // so a linked item is handled like a directly named one.
                                        goto case DragAndDropFormat.KnittingElementDBItem;
                                    }
                                    break;
                                // Macros and unlisted types end up at default and leave all fill
                                // state unchanged.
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
                    // A key fill names a host directly. If no host matches, source is null and no
                    // evidence is added here.
                    source = knittingElementHosts.GetKnittingElementHost(singleShape.FillKnittingElementOrNeedleAction.Key);
                }

                // With a host found, the code works out which stored region of its element applies
                // here and takes its symbol if the element is a single cell.
                if (source != null)
                {
                    IDesignRegionData designRegion;
                    // The region supplies the knitting technology when the fill does not name one.
                    // In a design state it is the region of the form's bottom row, with a negative
                    // Y clamped to row 0; an expanded state uses its parent region.
                    if (_baseState is IDesignStateData)
                    {
                        designRegion = (IDesignRegionData)_baseState.GetRegionByRowIndex(_formSourcePosition.Y < 0 ? 0 : _formSourcePosition.Y);
                    }
                    else if (_baseState is IExpandedStateData expandedStateData)
                    {
                        designRegion = expandedStateData.ParentRegion;
                    }
                    else
                    {
                        // Any other state type cannot provide a region, and the whole update
                        // stops.
                        throw new NotSupportedException();
                    }

                    // The fill's technology and mirror pick the region. For example, flat and
                    // mirrored gives FullR, tubular and mirrored gives FullD, and either
                    // technology unmirrored gives Full.
                    var sourceRegion = GetSourceRegion(singleShape.FillKnittingElementOrNeedleAction.KnittingTechnology, singleShape.FillKnittingElementOrNeedleAction.MirrorKind, designRegion);
                    if (sourceRegion == SourceRegion.Undefined)
                    {
                        _evidenceMessages.Add(new PatternPlacementFloatingFormAssociatedSourceRegionUndefinedEvidenceMessage(singleShape.FillKnittingElementOrNeedleAction.Id));
                    }
                    else
                    {
                        // The active regionized element is taken only when the host reports the
                        // chosen region as available. Otherwise the same evidence as for an
                        // undefined region is added.
                        var sourcePatternElement = source.IsRegionAvailable(sourceRegion) ? source.GetActiveRegionizedKnittingElement() : null;
                        if (sourcePatternElement == null)
                        {
                            _evidenceMessages.Add(new PatternPlacementFloatingFormAssociatedSourceRegionUndefinedEvidenceMessage(singleShape.FillKnittingElementOrNeedleAction.Id));
                        }
                        else
                        {
                            // Only a 1x1 fill can supply a single symbol. Larger elements are
                            // reported and leave _frontSymbolId and _fKey unchanged.
                            if (sourcePatternElement.StateData.NrOfNeedles != 1 || sourcePatternElement.StateData.NrOfRows != 1)
                            {
                                _evidenceMessages.Add(new PatternPlacementFloatingFormFillElementMatrixMoreThanOneEvidenceMessage(singleShape.FillKnittingElementOrNeedleAction.Id));
                            }
                            else
                            {
                                // Reads the symbol of cell (row 0, needle 0) and stores the host's
                                // key beside it, so SetConnectionArea can tag the cells it fills
                                // with this element.
                                _frontSymbolId = sourcePatternElement.StateData.GetRowByIndex(0).GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).GetAt(0);
                                _fKey = source.KnittingElementId.GetValueOrDefault().Key;
                            }
                        }
                    }
                }
            }

            // The form itself is kept as the side that checks read from.
            _formSourcePatternElement = formItem.Form;
            
            // Cloning here, before FormSourceToNeedleActionByThisPatternElement runs, means the
            // raster-reference rewrites made to the form are not carried into the returned copy.
            _formTargetPatternElement = formItem.Form.LanvemexClone();

            FormSourceToNeedleActionByThisPatternElement(formItem.IsFormSourceInSelection);

            return _formTargetPatternElement;
        }
        /// <summary>
        /// Evidence from all DoUpdate calls made on this instance, in the order it was recorded.
        /// </summary>
        public IEnumerable<IEvidenceMessageBase> Errors => _evidenceMessages.AsEnumerable();

        /// <summary>
        /// Makes two passes over each form row against the base row beneath it. The first rewrites
        /// raster-referenced cells of the form; the second runs only when the form is in the
        /// selection and the state holds form modules, and it hands form cells that touch a module
        /// to SetConnectionArea.
        /// </summary>
        private void FormSourceToNeedleActionByThisPatternElement(bool isFormSourceInSelection)
        {
            var knittingElementHosts = _baseState.FindKnittingElementsDataPresenter();
            // The rows are materialized into an array once, so the bounds check and the indexing
            // below use one snapshot.
            var designStateRowDatas = _baseState.Rows.ToArray();
            var height = _formSourcePatternElement.StateData.NrOfRows;
            var width = _formSourcePatternElement.StateData.NrOfNeedles;
            IModuleIdentify moduleIdentify = null;

            HashSet<ushort> moduleHashSet = null;

            // moduleIdentify and moduleHashSet are created only here, and the flag is cleared when
            // no module exists, so the second pass never runs with either of them null.
            if (isFormSourceInSelection)
            {
                moduleIdentify = DependencyInjectionFactory.GetInstance<IModuleIdentify>();
                moduleIdentify.StateData = _baseState;
                // Collects the keys of hosts whose element is a form module; hosts with no element
                // are excluded.
                moduleHashSet = Enumerable.ToHashSet(knittingElementHosts.KnittingElementHosts.Where(it => it.KnittingElement != null && it.KnittingElement.IsFormModule).Select(it => it.KnittingElementId.GetValueOrDefault().Key.Key)
                    );//不处理无参数TUBE
                if (moduleHashSet.Count == 0)
                {
                    isFormSourceInSelection = false;
                }
            }


            for (var row = 0; row < height; row++)
            {
                // Maps the form row to a base row. For example, Y = -2 and row 0 give sourceRow
                // -2, which is skipped, so form rows lying outside the state take no part.
                var sourceRow = row + _formSourcePosition.Y;
                if (sourceRow < 0 || sourceRow >= designStateRowDatas.Length)
                {
                    continue;
                }

                // Base-state data under this row: front and rear color indexes and jacquard keys,
                // all indexed by needle + X.
                var needles = designStateRowDatas[sourceRow].GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
                var needleBeds = designStateRowDatas[sourceRow].GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear);
                var jacquardKeys = designStateRowDatas[sourceRow].GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey);
                // Despite its name, targetRow is a row of the uncloned form, so the writes below
                // go into the form itself.
                var targetRow = _formSourcePatternElement.StateData.GetRowByIndex(row);
                // Only rows carrying raster reference keys take part in the first pass, and cells
                // whose key is zero are skipped.
                if (targetRow.UsedNeedleData.Contains(NeedleDataKind.RasterReferenceKeys))
                {
                    var rasterReferenceKeys = targetRow.GetOrDefault<INeedleDataRasterReferenceKey>(NeedleDataKind.RasterReferenceKeys);

                    // Writable copies are created lazily on the first cell that changes, so rows
                    // where nothing changes are not stored again.
                    INeedleDataNeedleActionFrontRw frontNeedleAction = null;
                    INeedleDataNeedleActionRearRw rearNeedleAction = null;
                    INeedleDataSymbolIdRw symbolId = null;

                    for (var needle = 0; needle < width; needle++)
                    {
                        if (rasterReferenceKeys.GetAt(needle).Key == 0)
                        {
                            continue;
                        }

                        // A referenced cell over a base cell with neither a front nor a rear color
                        // becomes an all-needle cell with no symbol.
                        if (needles.GetAt(needle + _formSourcePosition.X).Key == 0 && needleBeds.GetAt(needle + _formSourcePosition.X).Key == 0)
                        {
                            if (frontNeedleAction == null)
                            {
                                frontNeedleAction = targetRow.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).GetWriteable();
                                rearNeedleAction = targetRow.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear).GetWriteable();
                                symbolId = targetRow.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).GetWriteable();
                            }

                            frontNeedleAction.SetAt(needle, NeedleActionId.FrontNeedleAll);
                            rearNeedleAction.SetAt(needle, NeedleActionId.RearNeedleAll);
                            symbolId.SetAt(needle, SymbolId.Undefined);
                        }

                        // A non-zero jacquard key under the cell turns it into an upside stitch.
                        // This check runs after the empty-color check, so a cell meeting both
                        // conditions ends up as UpsideStitch.
                        if (jacquardKeys.GetAt(needle + _formSourcePosition.X).Key != 0)
                        {
                            if (frontNeedleAction == null)
                            {
                                frontNeedleAction = targetRow.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).GetWriteable();
                                rearNeedleAction = targetRow.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear).GetWriteable();
                                symbolId = targetRow.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).GetWriteable();
                            }
                            frontNeedleAction.SetAt(needle, NeedleActionId.UpsideStitch);
                            rearNeedleAction.SetAt(needle, NeedleActionId.UpsideStitch);
                            symbolId.SetAt(needle, SymbolId.Undefined);
                        }
                    }
                    // The three writable arrays are always created together, so testing one of
                    // them is enough before storing all three.
                    if (frontNeedleAction != null)
                    {
                        targetRow.Set(NeedleDataKind.NeedleActionsFront, frontNeedleAction);
                        targetRow.Set(NeedleDataKind.NeedleActionsRear, rearNeedleAction);
                        targetRow.Set(NeedleDataKind.SymbolId, symbolId);
                    }
                }
                // Second pass. Base rows with no defined symbol anywhere are skipped.
                if (isFormSourceInSelection)
                {
                    if (designStateRowDatas[sourceRow].GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).All(symbol => symbol == SymbolId.Undefined))
                    {
                        continue;
                    }
                    // These arrays are read after the first pass has stored its changes into this
                    // row.
                    var frontNeedleAction = targetRow.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront);
                    var rearNeedleAction = targetRow.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear);
                    var symbolId = targetRow.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);

                    // Shape-line keys mark the edges of a form cell. Left and right keys are
                    // always read, while top and bottom keys are read only when the row uses them
                    // and stay null otherwise.
                    var shapeLineLeftList = targetRow.GetOrDefault<INeedleDataShapeLineKeyLeft>(NeedleDataKind.ShapeLineKeyLeft);
                    var shapeLineRightList = targetRow.GetOrDefault<INeedleDataShapeLineKeyRight>(NeedleDataKind.ShapeLineKeyRight);

                    INeedleDataShapeLineKeyTop shapeLineUpList = null;
                    if (targetRow.UsedNeedleData.Contains(NeedleDataKind.ShapeLineKeyTop))
                    {
                        shapeLineUpList = targetRow.GetOrDefault<INeedleDataShapeLineKeyTop>(NeedleDataKind.ShapeLineKeyTop);
                    }

                    INeedleDataShapeLineKeyBottom shapeLineDownList = null;
                    if (targetRow.UsedNeedleData.Contains(NeedleDataKind.ShapeLineKeyBottom))
                    {
                        shapeLineDownList = targetRow.GetOrDefault<INeedleDataShapeLineKeyBottom>(NeedleDataKind.ShapeLineKeyBottom);
                    }

                    // Element key and x offset for each base needle. The neighbour checks below
                    // compare these offsets, and SetConnectionArea subtracts them from the needle
                    // to find where the element starts.
                    var keKeys = designStateRowDatas[sourceRow].GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys);
                    var keOffsetsX = designStateRowDatas[sourceRow].GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX);
                    for (var needle = 0; needle < width; needle++)
                    {
                        // Cells whose front action is Undefined are not examined.
                        if (frontNeedleAction.GetAt(needle) != NeedleActionId.Undefined)
                        {
                            var targetNeedle = needle + _formSourcePosition.X;
                            //和描绘不一样，target已经没有偏移了，偏移已经是memory里
                            if (frontNeedleAction.GetAt(needle) != NeedleActionId.SingleStitch || rearNeedleAction.GetAt(needle) != NeedleActionId.SingleStitch ||
                                symbolId.GetAt(needle) != SymbolId.Undefined)
                            {
                                // A cell with its own action or symbol connects whenever the base
                                // element under it is a module. This comparison uses only the low
                                // 16 bits of the base key.
                                if (moduleHashSet.Contains((ushort)(keKeys.GetAt(targetNeedle).Key & 0x0000ffff)))
                                {
                                    SetConnectionArea(row, needle);
                                }
                            }
                            else
                            {
                                // A plain single-stitch cell connects only through a shape-line
                                // edge, checked left, then right, then top, then bottom. The first
                                // edge that matches ends the checks for this needle with continue,
                                // whether or not its element is a module.
                                if (targetNeedle > 0)
                                {
                                    //左边向左
                                    var shapeLineTopLeftKey = shapeLineLeftList.GetAt(needle);
                                    if (shapeLineTopLeftKey.Key != 0)
                                    {
                                        // The left neighbour has two cases. If it is also a plain
                                        // cell, the base cells must share a key with offsets
                                        // rising by one to the right, e.g. key K at needles 4 and
                                        // 5 with offsets 2 and 3. Otherwise the left base cell's
                                        // offset must be one more than this cell's offset.
                                        if (frontNeedleAction.GetAt(needle - 1) == NeedleActionId.SingleStitch)
                                        {
                                            var fKey16Left = keKeys.GetAt(targetNeedle);
                                            if (fKey16Left.Key != 0 && fKey16Left.Key == keKeys.GetAt(targetNeedle - 1).Key)
                                            {
                                                if (keOffsetsX.GetAt(targetNeedle) - keOffsetsX.GetAt(targetNeedle - 1) == 1)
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
                                            var fKey16Right = keKeys.GetAt(targetNeedle - 1);
                                            if (fKey16Right.Key != 0)
                                            {
                                                if (fKey16Right.Key == keKeys.GetAt(targetNeedle).Key)
                                                {
                                                    if (keOffsetsX.GetAt(targetNeedle - 1) == keOffsetsX.GetAt(targetNeedle) + 1)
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

                                // Mirrors the left checks on needle + 1, bounded by the base
                                // state's needle count. In both branches the right base cell must
                                // share the key and have an offset one higher.
                                if (targetNeedle < _baseState.NrOfNeedles - 1)
                                {
                                    //右边向右
                                    var shapeLineTopRightKey = shapeLineRightList.GetAt(needle);
                                    if (shapeLineTopRightKey.Key != 0)
                                    {
                                        if (frontNeedleAction.GetAt(needle + 1) == NeedleActionId.SingleStitch)
                                        {
                                            var fKey16Left = keKeys.GetAt(targetNeedle);
                                            if (fKey16Left.Key != 0 && fKey16Left.Key == keKeys.GetAt(targetNeedle + 1).Key)
                                            {
                                                if (keOffsetsX.GetAt(targetNeedle) == keOffsetsX.GetAt(targetNeedle + 1) - 1)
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
                                            var fKey16Right = keKeys.GetAt(targetNeedle + 1);
                                            if (fKey16Right.Key != 0)
                                            {
                                                if (fKey16Right.Key == keKeys.GetAt(targetNeedle).Key)
                                                {
                                                    if (keOffsetsX.GetAt(targetNeedle + 1) - 1 == keOffsetsX.GetAt(targetNeedle))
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

                                // Top and bottom edges need a non-zero base key and a positive
                                // Identify for this base cell. The vertical neighbour is then
                                // tested with IsAt on sourceRow + 1 for the top edge and sourceRow
                                // - 1 for the bottom edge.
                                if (shapeLineUpList != null)
                                {
                                    var shapeLineTopKey = shapeLineUpList.GetAt(needle);
                                    if (shapeLineTopKey.Key != 0)
                                    {
                                        var fKey16 = keKeys.GetAt(targetNeedle);
                                        if (fKey16.Key != 0)
                                        {
                                            if (moduleIdentify.Identify(targetNeedle, sourceRow))
                                            {
                                                if (moduleIdentify.IsAt(sourceRow + 1))
                                                {
                                                    if (moduleHashSet.Contains(keKeys.GetAt(targetNeedle).Key))
                                                    {
                                                        SetConnectionArea(row, needle);
                                                    }
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Last check for the cell, so it needs no continue.
                                if (shapeLineDownList != null)
                                {
                                    var shapeLineBottomKey = shapeLineDownList.GetAt(needle);
                                    if (shapeLineBottomKey.Key != 0)
                                    {
                                        var fKey16 = keKeys.GetAt(targetNeedle);
                                        if (fKey16.Key != 0)
                                        {
                                            if (moduleIdentify.Identify(targetNeedle, sourceRow))
                                            {
                                                if (moduleIdentify.IsAt(sourceRow - 1))
                                                {
                                                    if (moduleHashSet.Contains(keKeys.GetAt(targetNeedle).Key))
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
        /// Fills the part of a module's footprint that lies inside the form, writing into the
        /// clone. row and needle are the form coordinates of the cell that triggered the fill. The
        /// module is the element keyed at the base cell under that cell, and its size comes from
        /// the element's regionized data.
        /// </summary>
        private void SetConnectionArea(int row, int needle)
        {
            var height = _formSourcePatternElement.StateData.NrOfRows;
            var width = _formSourcePatternElement.StateData.NrOfNeedles;
            var sourceSymbolRow = row + _formSourcePosition.Y;
            var sourceSymbolNeedle = needle + _formSourcePosition.X;
            var sourceRow = _baseState.GetRowByIndex(sourceSymbolRow);
            var fKeys = sourceRow.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys);
            var offsetXs = sourceRow.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX);
            var offsetYs = sourceRow.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY);

            var fromFKey = fKeys.GetAt(sourceSymbolNeedle);
            // A base cell without an element leaves nothing to fill.
            if (fromFKey.Key == 0) return;
            var element = _baseState
                .FindKnittingElementsDataPresenter().GetRegionizedKnittingElement(fromFKey, false);

            var rightOffset = element.StateData.NrOfNeedles;
            var downOffset = element.StateData.NrOfRows;
            var rawElementOffsetPosition = new Position<int>();
            // The offsets locate the element's first cell relative to the form. For example,
            // needle 2 with an x offset of 4 gives X = -2, meaning the element starts two needles
            // left of the form.
            rawElementOffsetPosition = new Position<int>(needle - offsetXs.GetAt(sourceSymbolNeedle), row - offsetYs.GetAt(sourceSymbolNeedle));

            var elementOffsetPosition = new Position<int>();
            // The far corner is computed from the unclamped start, so width 6 gives 3. Clamping
            // first would push it to 5; this order keeps the range to columns 0 through 3, the
            // part of the element inside the form.
            elementOffsetPosition = new Position<int>(rawElementOffsetPosition.X + rightOffset - 1, rawElementOffsetPosition.Y + downOffset - 1);
            // The start is clamped at zero and the end at the form's last row and needle, so only
            // form cells are written.
            rawElementOffsetPosition.X = Math.Max(rawElementOffsetPosition.X, 0);
            rawElementOffsetPosition.Y = Math.Max(rawElementOffsetPosition.Y, 0);

            elementOffsetPosition.X = Math.Min(elementOffsetPosition.X, width - 1);
            elementOffsetPosition.Y = Math.Min(elementOffsetPosition.Y, height - 1);



            // Each covered form row is mapped to its base row, and a row past the end of the base
            // state stops the loop.
            for (int downElement = rawElementOffsetPosition.Y; downElement <= elementOffsetPosition.Y; downElement++)
            {
                if (downElement + _formSourcePosition.Y >= _baseState.NrOfRows)
                {
                    break;
                }

                // fKeys is reloaded for every row, replacing the row read above.
                fKeys = _baseState.GetRowByIndex(downElement + _formSourcePosition.Y).GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys);
                // Checks read the uncloned form, while writes go to writable copies of the clone's
                // row.
                var formRow = _formSourcePatternElement.StateData.GetRowByIndex(downElement);
                var frontNeedleAction = formRow.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront);
                var symbolIds = formRow.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
                var rasterReferenceKeys = formRow.GetOrDefault<INeedleDataRasterReferenceKey>(NeedleDataKind.RasterReferenceKeys);
                var formRow2 = _formTargetPatternElement.StateData.GetRowByIndex(downElement);
                var formFrontNeedleAction = formRow2.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).GetWriteable();
                var formRearNeedleAction = formRow2.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear).GetWriteable();
                var formSymbolIds = formRow2.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).GetWriteable();
                var formFKeys = formRow2.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys).GetWriteable();
                var formOffsetXs = formRow2.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX).GetWriteable();
                var formOffsetYs = formRow2.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY).GetWriteable();
                for (int rightElement = rawElementOffsetPosition.X; rightElement <= elementOffsetPosition.X; rightElement++)
                {
                    // Any non-zero base key qualifies here, not only fromFKey. Form cells that are
                    // plain single stitches, carry a symbol or carry a raster reference are left
                    // as they are.
                    if (fKeys.GetAt(rightElement + _formSourcePosition.X).Key != 0)
                    {
                        if (frontNeedleAction.GetAt(rightElement) == NeedleActionId.SingleStitch)
                            continue;
                        if (symbolIds.GetAt(rightElement) != SymbolId.Undefined)
                            continue;
                        if (rasterReferenceKeys.GetAt(rightElement).Key != 0)
                            continue;
                        // Without a fill symbol, the fill needle actions are written with symbol
                        // Definition. When the clone's first printing-method value is non-zero,
                        // they go only on even form columns and odd columns become all-needle, so
                        // columns 0 to 3 give fill, all-needle, fill, all-needle.
                        if (_frontSymbolId == SymbolId.Undefined)
                        {
                            if (_formTargetPatternElement.GetPrintingMethod().First() == 0 || rightElement % 2 == 0)
                            {
                                formFrontNeedleAction.SetAt(rightElement, _frontNeedleAction);
                                formRearNeedleAction.SetAt(rightElement, _rearNeedleAction);
                                // The offsets are reset to 0 and the key is cleared, so the cell
                                // no longer refers to the module it covered.
                                formOffsetXs.SetAt(rightElement, 0);
                                formOffsetYs.SetAt(rightElement, 0);
                                formSymbolIds.SetAt(rightElement, SymbolId.Definition);
                                formFKeys.SetAt(rightElement, FKey16.Empty);
                            }
                            else
                            {
                                formFrontNeedleAction.SetAt(rightElement, NeedleActionId.FrontNeedleAll);
                                formRearNeedleAction.SetAt(rightElement, NeedleActionId.RearNeedleAll);
                                formOffsetXs.SetAt(rightElement, 0);
                                formOffsetYs.SetAt(rightElement, 0);
                                formSymbolIds.SetAt(rightElement, SymbolId.Undefined);
                                formFKeys.SetAt(rightElement, FKey16.Empty);
                            }
                        }
                        else
                        {
                            // With a fill symbol, each cell becomes all-needle and carries that
                            // symbol and the fill host's key. Offset 0 lets every cell stand for
                            // the whole 1x1 element.
                            formFrontNeedleAction.SetAt(rightElement, NeedleActionId.FrontNeedleAll);
                            formRearNeedleAction.SetAt(rightElement, NeedleActionId.RearNeedleAll);
                            formOffsetXs.SetAt(rightElement, 0);
                            formOffsetYs.SetAt(rightElement, 0);
                            formSymbolIds.SetAt(rightElement, _frontSymbolId);
                            formFKeys.SetAt(rightElement, _fKey);
                        }
                    }
                }

                // Each writable array is stored back into the clone's row only when Any() holds
                // for it.
                if (formFrontNeedleAction.Any())
                {
                    formRow2.Set(NeedleDataKind.NeedleActionsFront, formFrontNeedleAction);
                }
                if (formRearNeedleAction.Any())
                {
                    formRow2.Set(NeedleDataKind.NeedleActionsRear, formRearNeedleAction);
                }
                if (formSymbolIds.Any())
                {
                    formRow2.Set(NeedleDataKind.SymbolId, formSymbolIds);
                }
                if (formFKeys.Any())
                {
                    formRow2.Set(NeedleDataKind.KeKeys, formFKeys);
                }
                if (formOffsetXs.Any())
                {
                    formRow2.Set(NeedleDataKind.KeOffsetsX, formOffsetXs);
                }
                if (formOffsetYs.Any())
                {
                    formRow2.Set(NeedleDataKind.KeOffsetsY, formOffsetYs);
                }
            }
        }

        /// <summary>
        /// Maps technology and mirror to the region read from the fill element, returning Undefined
        /// for combinations not listed.
        /// </summary>
        private SourceRegion GetSourceRegion(Data.PatternData.KnittingTechnology? knittingTechnology, MirrorKind? mirror, IDesignRegionData designRegion)
        {
            // A missing technology falls back to the region's technology: Tubular stays Tubular
            // and any other value becomes Flat.
            var technology = knittingTechnology ?? (designRegion.KnittingTechnology == Data.PatternData.KnittingTechnology.Tubular ? Data.PatternData.KnittingTechnology.Tubular : Data.PatternData.KnittingTechnology.Flat);
            switch (technology)
            {
                case Data.PatternData.KnittingTechnology.Flat:
                    // A null mirror is treated as NotMirrored, and MirrorKind values not listed
                    // give Undefined.
                    switch (mirror)
                    {
                        case null:
                        case MirrorKind.NotMirrored:
                            return SourceRegion.Full;
                        case MirrorKind.Mirrored:
                            return SourceRegion.FullR;
                    }
                    return SourceRegion.Undefined;
                // The same as Flat, except that a mirrored tubular fill reads FullD rather than
                // FullR.
                case Data.PatternData.KnittingTechnology.Tubular:
                    switch (mirror)
                    {
                        case null:
                        case MirrorKind.NotMirrored:
                            return SourceRegion.Full;
                        case MirrorKind.Mirrored:
                            return SourceRegion.FullD;
                    }
                    return SourceRegion.Undefined;
                // Reached only when the caller passes a technology other than Flat or Tubular,
                // since the fallback above yields only those two.
                default:
                    return SourceRegion.Undefined;
            }
        }
    }
}
