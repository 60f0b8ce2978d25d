/*
 * Copies shapes, pattern elements and knitting elements out of the document that owns them, so
 * that the copies and everything they point to can stand alone. Each public export clones its root
 * object and gives it a new identity or key. It then walks every key the old object holds, and
 * every key its rows hold, and copies the referenced table entries into the new object's own
 * tables. Knitting elements and pattern elements found along the way are cloned again and handed
 * to the localizer, which places them in the new container. When that container is a pattern
 * element and a knitting element's key changes, the rows and the jacquard table are rewritten from
 * the old key to the new key. A key whose numeric Key is 0 is treated as "no reference" throughout
 * and is skipped.
 */
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Vision.Functionality.Tools.Conversions {
/// <summary>
/// Holds no fields. All state flows through parameters and the objects they reach, so one instance
/// can serve any number of exports in turn.
/// </summary>
internal sealed class Delocalizer : IDelocalizer {
    /// <summary>
    /// Builds a new shape data container that holds clones of all the given single shapes, each
    /// filed under a size with the same Index as its source size. Shapes that share a source size
    /// Index end up together under one new size.
    /// </summary>
    public void ExportSingleShapes(ISingleShape[] singleShapes, out IShapeData newShapeData) {
        // The result container comes from the dependency injection factory. Shapes, sizes,
        // knitting elements and pattern elements are all added into this one object.
        newShapeData = DependencyInjectionFactory.GetInstance<IShapeData>();
        foreach(var singleShape in singleShapes) {
            var shape = singleShape.ShapeData;
            // Finds the size that lists this single shape. A single shape with no parent shape
            // data gives null here through the null-conditional operator, as does one that no size
            // contains.
            var oldSizeData = shape?.ShapeSizes.FirstOrDefault(x => x.SingleShapes.Contains(singleShape));
            // This is a return, not a continue. The first shape without a size ends the whole
            // method, and newShapeData keeps only the shapes added before it.
            if(oldSizeData == null) {
                return;
            }
            // Reuses a size already created for an earlier shape with the same Index. For example,
            // two shapes from size Index 3 both go into the single new size with Index 3, named
            // after the first one seen.
            var sizeData = newShapeData.ShapeSizes.FirstOrDefault(x => x.Index == oldSizeData.Index);
            if(sizeData == null) {
                sizeData = newShapeData.CreateShapeSize(oldSizeData.Name);
                sizeData.Index = oldSizeData.Index;
            }
            // The clone receives a key that is unique within the new container, so clones of
            // shapes from different sizes or sources cannot collide on their old keys.
            var newSingleShape = singleShape.LanvemexClone();
            newSingleShape.MetaData.Key = newShapeData.GetUniqueSingleShapeKey();
            sizeData.AddSingleShape(newSingleShape);
            // The old single shape is passed on, not the clone. The referenced elements are read
            // through the old parent shape's presenters, which still hold the objects those keys
            // point to.
            ExportSingleShape(singleShape, newShapeData);
        }
    }
    /// <summary>
    /// Single-shape form of ExportSingleShapes. It creates a new container holding one size, a copy
    /// of the source size's Name and Index, with the cloned shape and its referenced elements in
    /// it. If the shape has no parent or no size lists it, the container is returned empty.
    /// </summary>
    public void ExportSingleShape(ISingleShape singleShape, out IShapeData newShapeData) {
        newShapeData = DependencyInjectionFactory.GetInstance<IShapeData>();
        var shape = singleShape.ShapeData;
        var oldSizeData = shape?.ShapeSizes.FirstOrDefault(x => x.SingleShapes.Contains(singleShape));
        if(oldSizeData == null) {
            return;
        }
        // The container is new and empty, so a size is always created here rather than looked up.
        var sizeData = newShapeData.CreateShapeSize(oldSizeData.Name);
        sizeData.Index = oldSizeData.Index;
        var newSingleShape = singleShape.LanvemexClone();
        newSingleShape.MetaData.Key = newShapeData.GetUniqueSingleShapeKey();
        sizeData.AddSingleShape(newSingleShape);
        ExportSingleShape(singleShape, newShapeData);
    }
    /// <summary>
    /// Copies into newShapeData every knitting element, pattern element and range attribute table
    /// entry that the old single shape refers to. This covers its start layout, fill and protection
    /// rows, shape mark table, and every shape element with its lines and default line values.
    /// </summary>
    private void ExportSingleShape(ISingleShape oldSingleShape, IShapeData newShapeData) {
        var parentShape = oldSingleShape.ShapeData;
        if(parentShape == null) {
            return;
        }
        // When the parent shape's presenter does not provide knitting elements, the parent shape
        // itself is used. The ?? compiles only because the shape data also implements the
        // presenter interfaces.
        var KnittingElementDataPresenter = parentShape.Presenter as IKnittingElementsDataPresenter
                                           ??
                                           parentShape;
        // The new container serves as both the knitting element target and the pattern element
        // target, so every copied element lands in newShapeData.
        var newKnittingElementsDataPresenter = newShapeData;
        var patternElementsDataPresenter = parentShape.Presenter as IPatternElementsDataPresenter
                                           ??
                                           parentShape;
        var newPatternElementsDataPresenter = newShapeData;
        // Start, doubling and inverse doubling elements each carry a key-or-id. A nested Key of 0
        // means the slot is unused, so no element is fetched for it.
        var oldLayout = oldSingleShape.StartDataRef;
        if(oldLayout.StartElementKeyOrId.Key.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldLayout.StartElementKeyOrId.Key);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        if(oldLayout.DoublingElementKeyOrId.Key.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldLayout.DoublingElementKeyOrId.Key);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        if(oldLayout.InverseDoublingElementKeyOrId.Key.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldLayout.InverseDoublingElementKeyOrId.Key);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        // The fill value may be a knitting element or a needle action. Only a non-zero key is
        // looked up as a knitting element host.
        if(oldSingleShape.FillKnittingElementOrNeedleAction.Key.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldSingleShape.FillKnittingElementOrNeedleAction.Key);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        // The protection rows hold two references, one for rows with the comb and one without.
        // Each non-zero reference is exported separately.
        var oldUnion = oldSingleShape.ProtectionRowsRef;
        if(oldUnion.WithCombKnittingElementOrNeedleAction.Key.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldUnion.WithCombKnittingElementOrNeedleAction.Key);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        if(oldUnion.WithoutCombKnittingElementOrNeedleAction.Key.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldUnion.WithoutCombKnittingElementOrNeedleAction.Key);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        // Every shape mark table row can point to a knitting element, a pattern element, or both.
        // Each reference is checked on its own.
        foreach(var oldTableItem in oldSingleShape.TableShapeMark) {
            if(oldTableItem.KnittingElement.Key.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldTableItem.KnittingElement.Key);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldTableItem.PatternElement.Key.Key != 0) {
                // Pattern elements are looked up by a Key16 built from the numeric key, not by the
                // key-or-id value that knitting element lookups take.
                var oldPatternElement = patternElementsDataPresenter.GetPatternElement(new Key16(oldTableItem.PatternElement.Key.Key));
                ExportPatternElement(oldPatternElement, newPatternElementsDataPresenter);
            }
        }
        // Each shape element contributes its fill options, the overrides on each of its lines, and
        // its default line values. Both the overrides and the defaults are exported, since either
        // may be in effect on a line.
        foreach(var oldShapeElement in oldSingleShape.AllShapeElements) {
            if(oldShapeElement.FillOptionsRef.FillElement.Key.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldShapeElement.FillOptionsRef.FillElement.Key);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.FillOptionsRef.BorderElement.Key.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldShapeElement.FillOptionsRef.BorderElement.Key);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.FillOptionsRef.FillPatternElement.Key.Key != 0) {
                var oldPatternElement = patternElementsDataPresenter.GetPatternElement(new Key16(oldShapeElement.FillOptionsRef.FillPatternElement.Key.Key));
                ExportPatternElement(oldPatternElement, newPatternElementsDataPresenter);
            }
            // Every line field is nullable, and HasValue is checked before the key. A line that
            // leaves a field null gives no export, just as a key of 0 does.
            foreach(var oldTableItem in oldShapeElement.ShapeLinesRef) {
                var oldRangeAttributeKey = oldTableItem.RangeAttributeKey;
                if(oldRangeAttributeKey.HasValue && oldRangeAttributeKey.Value.Key != 0) {
                    // Range attributes come from the old single shape's own table, indexed by the
                    // line's key. Their contents are then traced by ExportRangeAttribute.
                    var oldRangeAttribute = oldSingleShape.TableRangeAttribute[oldRangeAttributeKey.Value];
                    ExportRangeAttribute(oldRangeAttribute, KnittingElementDataPresenter, newKnittingElementsDataPresenter);
                }
                var oldStartKey = oldTableItem.BindOffKnittingElement;
                if(oldStartKey.HasValue && oldStartKey.Value.Key.Key != 0) {
                    var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldStartKey.Value.Key);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
                }
                var oldEndKey = oldTableItem.FadeOut.FillingUnionKeyOrId;
                if(oldEndKey.HasValue && oldEndKey.Value.Key.Key != 0) {
                    var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldEndKey.Value.Key);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
                }
                var oldLeftKey = oldTableItem.Narrowing.FillingUnionKeyOrId;
                if(oldLeftKey.HasValue && oldLeftKey.Value.Key.Key != 0) {
                    var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldLeftKey.Value.Key);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
                }
                var oldRightKey = oldTableItem.Widening.FillingUnionKeyOrId;
                if(oldRightKey.HasValue && oldRightKey.Value.Key.Key != 0) {
                    var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldRightKey.Value.Key);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
                }
                var oldLineKey = oldTableItem.MultiStepNarrowing.FillingUnionKeyOrId;
                if(oldLineKey.HasValue && oldLineKey.Value.Key.Key != 0) {
                    var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldLineKey.Value.Key);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
                }
                var oldMiddleKey = oldTableItem.MultiStepWidening.FillingUnionKeyOrId;
                if(oldMiddleKey.HasValue && oldMiddleKey.Value.Key.Key != 0) {
                    var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldMiddleKey.Value.Key);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
                }
            }
            // The default line values hold the same kinds of references as each line, but as plain
            // keys, so only the zero check applies.
            if(oldShapeElement.DefaultShapeLineValues.RangeAttributeTableItemKey.Key != 0) {
                var oldRangeAttribute = oldSingleShape.TableRangeAttribute[oldShapeElement.DefaultShapeLineValues.RangeAttributeTableItemKey];
                ExportRangeAttribute(oldRangeAttribute, KnittingElementDataPresenter, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.DefaultShapeLineValues.BindOffKnittingElement.Key.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldShapeElement.DefaultShapeLineValues.BindOffKnittingElement.Key);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.DefaultShapeLineValues.FadeOutFillingUnionKeyOrId.Key.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldShapeElement.DefaultShapeLineValues.FadeOutFillingUnionKeyOrId.Key);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.DefaultShapeLineValues.NarrowingFillingUnionKeyOrId.Key.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldShapeElement.DefaultShapeLineValues.NarrowingFillingUnionKeyOrId.Key);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.DefaultShapeLineValues.WideningFillingUnionKeyOrId.Key.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldShapeElement.DefaultShapeLineValues.WideningFillingUnionKeyOrId.Key);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.DefaultShapeLineValues.MultiStepNarrowingFillingUnionKeyOrId.Key.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldShapeElement.DefaultShapeLineValues.MultiStepNarrowingFillingUnionKeyOrId.Key);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.DefaultShapeLineValues.MultiStepWideningFillingUnionKeyOrId.Key.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldShapeElement.DefaultShapeLineValues.MultiStepWideningFillingUnionKeyOrId.Key);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
        }
    }
    /// <summary>
    /// Copies into the new presenter's tables the color entry, the fill element and every control
    /// data table entry that one range attribute refers to. Entries already present in the new
    /// tables are left as they are by the ExportTable overloads.
    /// </summary>
    private void ExportRangeAttribute(ITableItemRefRangeAttribute oldRangeAttribute, IKnittingElementsDataPresenter KnittingElementDataPresenter, IKnittingElementsDataPresenter newKnittingElementsDataPresenter) {
        // Both presenters must also implement ITableDataPresenter. The explicit casts throw
        // InvalidCastException otherwise, before anything is copied.
        var TableOfKnitting = ((ITableDataPresenter)KnittingElementDataPresenter).Tables;
        var TableOfNewKnitting = ((ITableDataPresenter)newKnittingElementsDataPresenter).Tables;
        // Color has no case of its own in the single-key ExportTable, so it takes that overload's
        // default path and is copied as a writeable entry.
        if(oldRangeAttribute.ColorKey.Key != 0) {
            ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Color, oldRangeAttribute.ColorKey);
        }
        if(oldRangeAttribute.FillElement.Key.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.GetKnittingElementHost(oldRangeAttribute.FillElement.Key);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        // Each control data value is cast to the interface matching its Kind, and its key is sent
        // to the table kind it indexes. Front and rear variants of a value share one table kind.
        foreach(var item in oldRangeAttribute.ControlDataValues) {
            switch(item.Kind) {
                case ControlDataKind.CarriageSpeed: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.CarriageSpeed, ((IControlDataCarriageSpeed)item).Key);
                        break;
                    }
                case ControlDataKind.StitchLengthFront: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.StitchLength, ((IControlDataStitchLengthFront)item).Key);
                        break;
                    }
                case ControlDataKind.StitchLengthRear: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.StitchLength, ((IControlDataStitchLengthRear)item).Key);
                        break;
                    }
                case ControlDataKind.Cycles: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Cycle, ((IControlDataCycles)item).Keys);
                        break;
                    }
                case ControlDataKind.RackingCorrection: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.RackingCorrection, ((IControlDataRackingCorrection)item).Key);
                        break;
                    }
                case ControlDataKind.ReclaimingFront: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Reclaiming, ((IControlDataReclaimingFront)item).Key);
                        break;
                    }
                case ControlDataKind.ReclaimingRear: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Reclaiming, ((IControlDataReclaimingRear)item).Key);
                        break;
                    }
                case ControlDataKind.SintralFunction: {
                        // A function call carries one key, but its table kind is handled only by
                        // the array overload of ExportTable. The key is therefore wrapped in a
                        // one-element array.
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.RowSintralFunctionCall, new[] { ((IControlDataSintralFunction)item).Key });
                        break;
                    }
                case ControlDataKind.SintralPrint: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.SintralPrint, ((IControlDataSintralPrint)item).Keys);
                        break;
                    }
                case ControlDataKind.StitchLengthSecondFront: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.StitchLengthSecond, ((IControlDataStitchLengthSecondFront)item).Key);
                        break;
                    }
                case ControlDataKind.StitchLengthSecondRear: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.StitchLengthSecond, ((IControlDataStitchLengthSecondRear)item).Key);
                        break;
                    }
                case ControlDataKind.TakeDownAuxiliary: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.TakeDownAuxiliary, ((IControlDataTakeDownAuxiliary)item).Key);
                        break;
                    }
                case ControlDataKind.TakeDownMain: {
                        // Main take-down stores a Value rather than a Key here, and the value is
                        // cast to Key16 to index its table.
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.TakeDownMain, (Key16)((IControlDataTakeDownMain)item).Value);
                        break;
                    }
                case ControlDataKind.Yci: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Yci, ((IControlDataYci)item).Key);
                        break;
                    }
                case ControlDataKind.Ydi: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Ydi, ((IControlDataYdi)item).Key);
                        break;
                    }
                case ControlDataKind.Ypi: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Ypi, ((IControlDataYpi)item).Key);
                        break;
                    }
                // A range attribute holding a control data kind not listed above stops the export
                // with NotSupportedException. Elements already copied stay in the new container.
                default: {
                        throw new NotSupportedException();
                    }
            }
        }
    }
    /// <summary>
    /// Clones a pattern element so it stands alone: it gets a new Guid, no name, its own copies of
    /// the table entries its rows use, and localized copies of every knitting element its rows
    /// name.
    /// </summary>
    public void ExportPatternElement(IPatternElementData patternElement, out IPatternElementData newPatternElement) {
        newPatternElement = patternElement.LanvemexClone();
        // A fresh Guid separates the clone from its source. The cleared Name leaves naming to
        // whatever receives the clone.
        newPatternElement.MetaData.Id = Guid.NewGuid();
        newPatternElement.MetaData.Name = null;
        // Table entries are read from the table data the old state data finds and written into the
        // clone's own Tables. The clone's rows therefore resolve their keys locally.
        var oldTableData = patternElement.StateData.FindTableData();
        var tableData = newPatternElement.Tables;
        ExportTable(oldTableData, tableData, patternElement.StateData);
        // The old pattern element's presenter must provide knitting elements, or this cast throws.
        // The clone itself is the target, so each knitting element copied below is localized into
        // the new pattern element.
        var oldKnittingElementDataPresenter = (IKnittingElementsDataPresenter)patternElement.Presenter;
        IKnittingElementsDataPresenter newKnittingElementDataPresenter = newPatternElement;
        // For each row, three kinds of needle data can name a knitting element: the KeKeys and the
        // two form module key kinds. Every non-zero occurrence of each kind is exported, and each
        // export may rewrite the clone's rows to the new key.
        foreach(var oldNeedleData in patternElement.StateData.Rows) {
            foreach(var oldKey in oldNeedleData.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys).Occurrences) {
                if(oldKey.Key != 0) {
                    var oldKnittingElement = oldKnittingElementDataPresenter.GetKnittingElementHost(oldKey);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementDataPresenter);
                }
            }
            foreach(var oldKey in oldNeedleData.GetOrDefault<INeedleDataFormModuleKey>(NeedleDataKind.FormModuleKey).Occurrences) {
                if(oldKey.Key != 0) {
                    var oldKnittingElement = oldKnittingElementDataPresenter.GetKnittingElementHost(oldKey);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementDataPresenter);
                }
            }
            foreach(var oldKey in oldNeedleData.GetOrDefault<INeedleDataFormModuleKeyL1>(NeedleDataKind.FormModuleKeyL1).Occurrences) {
                if(oldKey.Key != 0) {
                    var oldKnittingElement = oldKnittingElementDataPresenter.GetKnittingElementHost(oldKey);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementDataPresenter);
                }
            }
        }
    }
    /// <summary>
    /// Copies into tableData every table entry that the rows of the given state data refer to:
    /// per-needle colors and stitch lengths, the default control data, and each row's own control
    /// data. Every single-key copy checks ContainsKey first, so a key met on many needles or rows
    /// is added only once.
    /// </summary>
    private void ExportTable(ITableData oldTableData, ITableData tableData, IStateDataBase oldStateDataBase) {
        foreach(var oldNeedleData in oldStateDataBase.Rows) {
            // Only kinds the row reports as used are read. Kinds other than colors and stitch
            // lengths need no table entries and fall to the empty default case.
            foreach(NeedleDataKind type in oldNeedleData.UsedNeedleData) {
                switch(type) {
                    case NeedleDataKind.ColorIndexesFront:
                    case NeedleDataKind.ColorIndexesRear: {
                        foreach(var oldValue in oldNeedleData.GetOrDefault<INeedleDataColorIndex>(type).Occurrences) {
                            if(oldValue.Key != 0) {
                                ExportTable(oldTableData, tableData, TableKind.Color, oldValue);
                            }
                            // This check does not depend on the Key test above it. An occurrence
                            // whose table color type is PlatingColor is also copied into the
                            // plating color table, whatever its key.
                            if(oldValue.GetTableColorType() == TableColorTypes.PlatingColor) {
                                ExportTable(oldTableData, tableData, TableKind.PlatingColor, oldValue);
                            }
                        }
                        // Inside a switch within a foreach, continue moves on to the next needle
                        // data kind, so each case ends the work for its kind.
                        continue;
                    }
                    case NeedleDataKind.StitchLengthIndexesFront:
                    case NeedleDataKind.StitchLengthIndexesRear: {
                        foreach(var oldValue in oldNeedleData.GetOrDefault<INeedleDataStitchLengthIndex>(type).Occurrences) {
                            if(oldValue.Key != 0) {
                                ExportTable(oldTableData, tableData, TableKind.StitchLength, oldValue);
                            }
                        }
                        continue;
                    }
                    default: {
                        continue;
                    }
                }
            }
            // This block sits inside the row loop, so it runs once for each row and not at all
            // when there are no rows. Repeats change nothing, because the table copies skip keys
            // that are already present.
            var oldDefualtSetter = oldStateDataBase.DefaultControlData;
            var oldCarriageSpeed = oldDefualtSetter.Get<IControlDataCarriageSpeed>(ControlDataKind.CarriageSpeed);
            if(oldCarriageSpeed.Key.Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.CarriageSpeed, oldCarriageSpeed.Key);
            }
            var oldStitchLengthFront = oldDefualtSetter.Get<IControlDataStitchLengthFront>(ControlDataKind.StitchLengthFront);
            if(oldStitchLengthFront.Key.Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.StitchLength, oldStitchLengthFront.Key);
            }
            var oldStitchLengthRear = oldDefualtSetter.Get<IControlDataStitchLengthRear>(ControlDataKind.StitchLengthRear);
            if(oldStitchLengthRear.Key.Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.StitchLength, oldStitchLengthRear.Key);
            }
            var oldIntarsiaCamCycles = oldDefualtSetter.Get<IControlDataCycles>(ControlDataKind.Cycles);
            // Cycles and sintral prints hold an array of keys. An empty array means nothing is
            // set, rather than a zero key.
            if(oldIntarsiaCamCycles.Keys.Length != 0) {
                ExportTable(oldTableData, tableData, TableKind.Cycle, oldIntarsiaCamCycles.Keys);
            }
            var oldIntarsiaCorrection = oldDefualtSetter.Get<IControlDataRackingCorrection>(ControlDataKind.RackingCorrection);
            if(oldIntarsiaCorrection.Key.Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.RackingCorrection, oldIntarsiaCorrection.Key);
            }
            var oldIntarsiaReclaimingFront = oldDefualtSetter.Get<IControlDataReclaimingFront>(ControlDataKind.ReclaimingFront);
            if(oldIntarsiaReclaimingFront.Key.Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.Reclaiming, oldIntarsiaReclaimingFront.Key);
            }
            var oldIntarsiaReclaimingRear = oldDefualtSetter.Get<IControlDataReclaimingRear>(ControlDataKind.ReclaimingRear);
            if(oldIntarsiaReclaimingRear.Key.Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.Reclaiming, oldIntarsiaReclaimingRear.Key);
            }
            var oldSintralFunction = oldDefualtSetter.Get<IControlDataSintralFunction>(ControlDataKind.SintralFunction);
            if(oldSintralFunction.Key.Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.RowSintralFunctionCall, new[] { oldSintralFunction.Key });
            }
            var oldSintralPrint = oldDefualtSetter.Get<IControlDataSintralPrint>(ControlDataKind.SintralPrint);
            if(oldSintralPrint.Keys.Length != 0) {
                ExportTable(oldTableData, tableData, TableKind.SintralPrint, oldSintralPrint.Keys);
            }
            var oldStitchLengthSecondFront = oldDefualtSetter.Get<IControlDataStitchLengthSecondFront>(ControlDataKind.StitchLengthSecondFront);
            if(oldStitchLengthSecondFront.Key.Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.StitchLengthSecond, oldStitchLengthSecondFront.Key);
            }
            var oldStitchLengthSecondRear = oldDefualtSetter.Get<IControlDataStitchLengthSecondRear>(ControlDataKind.StitchLengthSecondRear);
            if(oldStitchLengthSecondRear.Key.Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.StitchLengthSecond, oldStitchLengthSecondRear.Key);
            }
            var oldTakeDownAuxiliary = oldDefualtSetter.Get<IControlDataTakeDownAuxiliary>(ControlDataKind.TakeDownAuxiliary);
            if(oldTakeDownAuxiliary.Key.Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.TakeDownAuxiliary, oldTakeDownAuxiliary.Key);
            }
            var oldTakeDownMain = oldDefualtSetter.Get<IControlDataTakeDownMain>(ControlDataKind.TakeDownMain);
            // The default main take-down is checked and exported by its Value cast to Key16. The
            // per-row case further down uses its Key instead.
            if(((Key16)oldTakeDownMain.Value).Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.TakeDownMain, ((Key16)oldTakeDownMain.Value));
            }
            var oldYci = oldDefualtSetter.Get<IControlDataYci>(ControlDataKind.Yci);
            if(oldYci.Key.Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.Yci, oldYci.Key);
            }
            var oldYdi = oldDefualtSetter.Get<IControlDataYdi>(ControlDataKind.Ydi);
            if(oldYdi.Key.Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.Ydi, oldYdi.Key);
            }
            var oldYpi = oldDefualtSetter.Get<IControlDataYpi>(ControlDataKind.Ypi);
            if(oldYpi.Key.Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.Ypi, oldYpi.Key);
            }
            // Each row may override control data. A value is skipped when it is empty or its key
            // is 0, and otherwise its entry goes to the same table kind as the matching default.
            foreach(ControlDataKind type in oldNeedleData.UsedControlData) {
                switch(type) {
                    case ControlDataKind.CarriageSpeed: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataCarriageSpeed>(ControlDataKind.CarriageSpeed);
                            // IsEmpty is tested before the key, so the key of an empty value is
                            // never relied on.
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.CarriageSpeed, oldValue.Key);
                            continue;
                        }
                    case ControlDataKind.StitchLengthFront: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataStitchLengthFront>(ControlDataKind.StitchLengthFront);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.StitchLength, oldValue.Key);
                            continue;
                        }
                    case ControlDataKind.StitchLengthRear: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataStitchLengthRear>(ControlDataKind.StitchLengthRear);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.StitchLength, oldValue.Key);
                            continue;
                        }
                    case ControlDataKind.Cycles: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataCycles>(ControlDataKind.Cycles);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Keys.Length == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.Cycle, oldValue.Keys);
                            continue;
                        }
                    case ControlDataKind.RackingCorrection: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataRackingCorrection>(ControlDataKind.RackingCorrection);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.RackingCorrection, oldValue.Key);
                            continue;
                        }
                    case ControlDataKind.ReclaimingFront: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataReclaimingFront>(ControlDataKind.ReclaimingFront);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.Reclaiming, oldValue.Key);
                            continue;
                        }
                    case ControlDataKind.ReclaimingRear: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataReclaimingRear>(ControlDataKind.ReclaimingRear);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.Reclaiming, oldValue.Key);
                            continue;
                        }
                    case ControlDataKind.SintralFunction: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataSintralFunction>(ControlDataKind.SintralFunction);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.RowSintralFunctionCall, new[] { oldValue.Key });
                            continue;
                        }
                    case ControlDataKind.SintralPrint: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataSintralPrint>(ControlDataKind.SintralPrint);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Keys.Length == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.SintralPrint, oldValue.Keys);
                            continue;
                        }
                    case ControlDataKind.StitchLengthSecondFront: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataStitchLengthSecondFront>(ControlDataKind.StitchLengthSecondFront);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.StitchLengthSecond, oldValue.Key);
                            continue;
                        }
                    case ControlDataKind.StitchLengthSecondRear: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataStitchLengthSecondRear>(ControlDataKind.StitchLengthSecondRear);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.StitchLengthSecond, oldValue.Key);
                            continue;
                        }
                    case ControlDataKind.TakeDownAuxiliary: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataTakeDownAuxiliary>(ControlDataKind.TakeDownAuxiliary);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.TakeDownAuxiliary, oldValue.Key);
                            continue;
                        }
                    case ControlDataKind.TakeDownMain: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataTakeDownMain>(ControlDataKind.TakeDownMain);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.TakeDownMain, oldValue.Key);
                            continue;
                        }
                    case ControlDataKind.Yci: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataYci>(ControlDataKind.Yci);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.Yci, oldValue.Key);
                            continue;
                        }
                    case ControlDataKind.Ydi: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataYdi>(ControlDataKind.Ydi);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.Ydi, oldValue.Key);
                            continue;
                        }
                    case ControlDataKind.Ypi: {
                            var oldValue = oldNeedleData.GetOrDefault<IControlDataYpi>(ControlDataKind.Ypi);
                            if(oldValue.IsEmpty) {
                                continue;
                            }
                            if(oldValue.Key.Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.Ypi, oldValue.Key);
                            continue;
                        }
                    default: {
                            continue;
                        }
                }
            }
        }
    }
    /// <summary>
    /// Exports the knitting element held by the host. The host itself is not copied.
    /// </summary>
    public void ExportKnittingElement(IKnittingElementHost knittingElementHost, out IKnittingElementData newKnittingElementData) {
        ExportKnittingElement(knittingElementHost.KnittingElement, out newKnittingElementData);
    }
    /// <summary>
    /// Clones a knitting element with a changed identity and no name, and copies into its own
    /// Tables the entries its state data uses. The clone is returned without being placed in any
    /// container.
    /// </summary>
    public void ExportKnittingElement(IKnittingElementData knittingElement, out IKnittingElementData newKnittingElementData) {
        newKnittingElementData = knittingElement.LanvemexClone();
        // The identity change keeps the clone apart from the source element. The argument false is
        // passed through unchanged.
        newKnittingElementData.ChangeIdentity(false);
        newKnittingElementData.MetaData.Name = null;
        var oldTableData = knittingElement.StateData.FindTableData();
        var tableData = newKnittingElementData.Tables;
        ExportTable(oldTableData, tableData, knittingElement.StateData);
    }
    /// <summary>
    /// Copies one knitting element into a new container: clone it, let the localizer add it, then
    /// rewrite references if the key it ends up with differs from the old one. The order matters,
    /// because the new key is only final once the localizer has run.
    /// </summary>
    private void ExportKnittingElementHost(IKnittingElementHost knittingElementHost, IKnittingElementsDataPresenter newKnittingElementsDataPresenter) {
        IKnittingElementData newKnittingElementData;
        this.ExportKnittingElement(knittingElementHost, out newKnittingElementData);
        // A fresh localizer instance is obtained from the factory on each call. It receives the
        // clone and the target presenter, which is either the new shape data or a new pattern
        // element.
        DependencyInjectionFactory.GetInstance<ILocalizer>().LocalizeKnittingElement(newKnittingElementData, newKnittingElementsDataPresenter);
        // The old key comes from the source element and the new key from the clone after
        // localizing. ExportKnittingElement compares the two to decide whether any rewriting is
        // needed.
        var oldKey = knittingElementHost.KnittingElement.MetaData.Key;
        var newKey = newKnittingElementData.MetaData.Key;
        this.ExportKnittingElement(newKnittingElementsDataPresenter, oldKey, newKey);
    }
    /// <summary>
    /// Rewrites a pattern element's references from oldKey to newKey after a knitting element has
    /// been localized into it under a different key. Shape data targets and unchanged keys leave
    /// everything as it is.
    /// </summary>
    private void ExportKnittingElement(IKnittingElementsDataPresenter newKnittingElementsDataPresenter, FKey16 oldKey, FKey16 newKey) {
        var patternElement = newKnittingElementsDataPresenter as IPatternElementData;
        if(patternElement != null) {
            if(oldKey.Key != newKey.Key) {
                // Region values combine with an element key by OR. Every real region is tried; the
                // two values standing for none and all are left out.
                var sourceRegions = typeof(SourceRegion).GetEnumValues().OfType<SourceRegion>().Where(x => x != SourceRegion.NoRegions && x != SourceRegion.AllRegions).ToArray();
                // The element just added is found among the pattern element's hosts by its new
                // key, and its type decides which tables are rewritten. If none is found, the type
                // is null and only the KeKeys pass below runs.
                var knittingElement = patternElement.KnittingElementHosts.FirstOrDefault(x => x.KnittingElement.MetaData.Key.Key == newKey.Key);
                var knittingElementType = knittingElement?.KnittingElement.KnittingElementType;
                // For a jacquard element, each jacquard table item that names the old key gets a
                // writeable copy carrying the new key, added to the table.
                if(knittingElementType == KnittingElementTypes.JacquardElement) {
                    var patternTableData = patternElement.StateData.FindTableData();
                    if(patternTableData != null) {
                        var jacquardElement = patternTableData.TableOf<ITableJacquard>(TableKind.Jacquard);
                        // ToArray takes the matches before the loop starts adding to
                        // jacquardElement, so the items being added are not enumerated while the
                        // table changes.
                        var items = jacquardElement.Where(x => x.IdJacquardKe == (UnionKeyOrId)oldKey).ToArray();
                        foreach(var item in items) {
                            var newTableItem = item.GetWriteable();
                            newTableItem.IdJacquardKe = newKey;
                            jacquardElement.Add(newTableItem);
                        }
                    }
                }

                // Form, module, shape, structure and macro elements are referenced through the
                // FormModuleKey needle data. Only these types get the form module rewrite.
                if(knittingElementType == KnittingElementTypes.Form
                   || knittingElementType == KnittingElementTypes.Module
                   || knittingElementType == KnittingElementTypes.Shape
                   || knittingElementType == KnittingElementTypes.Structure
                   || knittingElementType == KnittingElementTypes.Macro) {
                    foreach(var needleData in patternElement.StateData.Rows) {
                        if(!needleData.IsDefault(NeedleDataKind.FormModuleKey)) {
                            var formModuleKeys = needleData.GetOrDefault<INeedleDataFormModuleKey>(NeedleDataKind.FormModuleKey);
                            foreach(var region in sourceRegions) {
                                // The element key and the region share one 16-bit value. With an
                                // old key of 5, a new key of 9 and a region value of 256, 261
                                // becomes 265, so the region bits survive while the element bits
                                // change.
                                var oldMergeKey = new FKey16((UInt16)(oldKey.Key | (UInt16)region));
                                if(formModuleKeys.Contains(oldMergeKey)) {
                                    var target1 = formModuleKeys.GetWriteable();
                                    var newMergeKey = new FKey16((UInt16)(newKey.Key | (UInt16)region));
                                    target1.Replace(oldMergeKey, newMergeKey);
                                    // The needle data is replaced with the rewritten writeable
                                    // copy through Set. Reading the value alone would not change
                                    // the row.
                                    needleData.Set(NeedleDataKind.FormModuleKey, target1);
                                }
                            }
                        }
                    }
                }
                // KeKeys are rewritten for any element type whose key changed, using the same
                // region-combined matching as the form module keys.
                foreach(var needleData in patternElement.StateData.Rows) {
                    if(!needleData.IsDefault(NeedleDataKind.KeKeys)) {
                        var keKeys = needleData.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys);
                        foreach(var region in sourceRegions) {
                            var oldMergeKey = new FKey16((UInt16)(oldKey.Key | (UInt16)region));
                            if(keKeys.Contains(oldMergeKey)) {
                                var target1 = keKeys.GetWriteable();
                                var newMergeKey = new FKey16((UInt16)(newKey.Key | (UInt16)region));
                                target1.Replace(oldMergeKey, newMergeKey);
                                needleData.Set(NeedleDataKind.KeKeys, target1);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Clones a pattern element with its tables and knitting elements, then has the localizer place
    /// the clone in the given container.
    /// </summary>
    private void ExportPatternElement(IPatternElementData patternElement, IPatternElementsDataPresenter newPatternElementsDataPresenter) {
        IPatternElementData newPatternElement;
        this.ExportPatternElement(patternElement, out newPatternElement);
        var localizer = DependencyInjectionFactory.GetInstance<ILocalizer>();
        localizer.LocalizePatternElement(newPatternElement, newPatternElementsDataPresenter, true);
    }
    /// <summary>
    /// Copies one entry, the one under key, from the old table of the given kind into the new table
    /// when the new table lacks it. The key is expected to exist in the old table, since it is read
    /// with the indexer.
    /// </summary>
    private void ExportTable(ITableData oldTableData, ITableData tableData, TableKind kind, Key16 key) {
        switch(kind) {
            case TableKind.CarriageSpeed:
            case TableKind.Cycle:
            case TableKind.RackingCorrection:
            case TableKind.Reclaiming:
            case TableKind.StitchLength:
            case TableKind.StitchLengthSecond:
            case TableKind.TakeDownMain:
            case TableKind.TakeDownAuxiliary:
            case TableKind.Ypi: {
                    // These kinds are reference tables. The entry is cloned through ITableRefBase
                    // instead of being copied as a writeable row.
                    var oldTableOfRef = oldTableData.TableOfRef<ITableRefBase>(kind);
                    var newTableOfRef = tableData.TableOfRef<ITableRefBase>(kind);
                    if(!newTableOfRef.ContainsKey(key)) {
                        var newValue = (ITableItemRefParameterBase)oldTableOfRef[key].LanvemexClone();
                        // A copied reference entry starts out marked as not used, so IsUsed on the
                        // copy does not carry the source's state.
                        newValue.IsUsed = false;
                        newTableOfRef.Add(newValue);
                    }
                    break;
                }
            // Base tables for knitting elements, pattern elements and shapes are not copied here.
            // Those objects move through the export methods instead.
            case TableKind.KnittingElementsBase:
            case TableKind.PatternElementsBase:
            case TableKind.ShapesBase: {
                    break;
                }
            // Every other kind, including Color, PlatingColor, Yci and Ydi, is copied as a
            // writeable entry with Set, and only when the key is missing.
            default: {
                    var oldTableOf = oldTableData.TableOf<ITable>(kind);
                    var newTableOf = tableData.TableOf<ITable>(kind);
                    if(!newTableOf.ContainsKey(key)) {
                        newTableOf.Set(oldTableOf[key].GetWriteable());
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// Copies several keys of one table kind. Only cycles, sintral prints, row sintral function
    /// calls and stitch lengths are handled; any other kind passed here copies nothing.
    /// </summary>
    private void ExportTable(ITableData oldTableData, ITableData tableData, TableKind kind, Key16[] keys) {
        switch(kind) {
            case TableKind.Cycle: {
                    var oldTableOfRef = oldTableData.TableOfRef<ITableRefBase>(kind);
                    var newTableOfRef = tableData.TableOfRef<ITableRefBase>(kind);
                    foreach(var key in keys) {
                        if(!newTableOfRef.ContainsKey(key)) {
                            var newValue = (ITableItemRefParameterBase)oldTableOfRef[key].LanvemexClone();
                            newValue.IsUsed = false;
                            newTableOfRef.Add(newValue);
                        }
                    }
                    break;
                }
            case TableKind.SintralPrint:
            // Sintral entries are cloned and added as they are. Unlike cycles, IsUsed is not reset
            // on them.
            case TableKind.RowSintralFunctionCall: {
                    var oldTableOfRef = oldTableData.TableOfRef<ITableRefBase>(kind);
                    var newTableOfRef = tableData.TableOfRef<ITableRefBase>(kind);
                    foreach(var key in keys) {
                        if(!newTableOfRef.ContainsKey(key)) {
                            var newValue = oldTableOfRef[key].LanvemexClone();
                            newTableOfRef.Add(newValue);
                        }
                    }
                    break;
                }
            // Stitch length keys are copied as writeable rows, matching the single-key default
            // path, and any key already present is skipped.
            case TableKind.StitchLength: {
                    var oldTableOf = oldTableData.TableOf<ITable>(kind);
                    var newTableOf = tableData.TableOf<ITable>(kind);
                    foreach(var key in keys) {
                        if(!newTableOf.ContainsKey(key)) {
                            newTableOf.Set(oldTableOf[key].GetWriteable());
                        }
                    }
                    break;
                }
        }
    }
} // class
} // namespace
