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
internal sealed class Delocalizer : IDelocalizer {
    /// <summary>
    /// Exports several single shapes into one new shape data set. Single shapes that share size
    /// arrangement steps are grouped under one size. If a single shape has no owning size, the
    /// method returns at that point, and only the shapes handled before it are in the result.
    /// </summary>
    public void ExportSingleShapes(ISingleShape[] singleShapes, out IShapeData newShapeData) {
        newShapeData = DependencyInjectionFactory.GetInstance<IShapeData>();
        foreach(var singleShape in singleShapes) {
            var shape = singleShape.GetParentShape();
            // The owning size is the first size whose single shape list contains this shape. A
            // null parent shape also yields null here.
            var oldSizeData = shape?.GetOrDefault<IShapeSizes>().FirstOrDefault(x => x.GetOrDefault<ISingleShapes>().Contains(singleShape));
            if(oldSizeData == null) {
                return;
            }
            // Sizes in the target are matched by arrangement steps. A size created by an earlier
            // shape in the list is reused instead of being added again.
            var sizeData = newShapeData.GetOrDefault<IShapeSizes>().GetOrDefault(oldSizeData.GetOrDefault<IShapeSizeArrangementStepsInteger16>());
            if(sizeData == null) {
                // A new size takes the name of the source size, and its arrangement steps are then
                // set so later shapes can find it.
                sizeData = newShapeData.GetOrDefault<IShapeSizes>().Add(oldSizeData.GetOrDefault<IShapeSizeNameString>());
                sizeData.Set(oldSizeData.GetOrDefault<IShapeSizeArrangementStepsInteger16>());
            }
            var newSingleShape = singleShape.Clone();
            // The copy gets the exempt identification, so it does not keep the source shape's
            // identity.
            newSingleShape.GetOrDefault<ISingleShapeBase>().Set(IdentificationString.Exempt);
            sizeData.Add(newSingleShape);
            // Shapes, knitting elements and pattern elements referenced by the source shape are
            // exported into the same new shape data.
            ExportSingleShape(singleShape, newShapeData);
        }
    }
    /// <summary>
    /// Exports one single shape into a fresh shape data set that holds one size. If the shape has
    /// no owning size, the returned shape data stays empty.
    /// </summary>
    public void ExportSingleShape(ISingleShape singleShape, out IShapeData newShapeData) {
        newShapeData = DependencyInjectionFactory.GetInstance<IShapeData>();
        var shape = singleShape.GetParentShape();
        var oldSizeData = shape?.GetOrDefault<IShapeSizes>().FirstOrDefault(x => x.GetOrDefault<ISingleShapes>().Contains(singleShape));
        if(oldSizeData == null) {
            return;
        }
        var sizeData = newShapeData.GetOrDefault<IShapeSizes>().Add(oldSizeData.GetOrDefault<IShapeSizeNameString>());
        sizeData.Set(oldSizeData.GetOrDefault<IShapeSizeArrangementStepsInteger16>());
        var newSingleShape = singleShape.Clone();
        newSingleShape.GetOrDefault<ISingleShapeBase>().Set(IdentificationString.Exempt);
        sizeData.Add(newSingleShape);
        ExportSingleShape(singleShape, newShapeData);
    }
    /// <summary>
    /// Walks everything a single shape refers to and exports it into the new shape data. This
    /// covers layout keys, the single shape's own key, union keys, shape component references and,
    /// for every shape element, its keys, lines and shape mark keys. It returns without exporting
    /// anything when the shape has no parent.
    /// </summary>
    private void ExportSingleShape(ISingleShape oldSingleShape, IShapeData newShapeData) {
        var parentShape = oldSingleShape.GetParentShape();
        if(parentShape == null) {
            return;
        }
        // The parent container serves as presenter when there is one, and the shape itself
        // otherwise. The same object is cast to both presenter interfaces, so knitting and pattern
        // elements resolve against one source.
        var KnittingElementDataPresenter = (IKnittingElementsDataPresenter)parentShape.ParentShapeContainer()
                                           ??
                                           parentShape;
        // Both targets are the new shape data, so knitting elements and pattern elements land in
        // the same data set.
        var newKnittingElementsDataPresenter = newShapeData;
        var patternElementsDataPresenter = (IPatternElementsDataPresenter)parentShape.ParentShapeContainer()
                                           ??
                                           parentShape;
        var newPatternElementsDataPresenter = newShapeData;
        var oldLayout = oldSingleShape.GetOrDefault<ISingleShapeLayout>();
        // Key 0 means no reference throughout this method, so those slots are skipped.
        if(oldLayout.GetOrDefault<ITableLayoutKnittingElementKeyFront>().AsKey.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldLayout.GetOrDefault<ITableLayoutKnittingElementKeyFront>().AsKey);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        if(oldLayout.GetOrDefault<ITableLayoutKnittingElementKeyReverse>().AsKey.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldLayout.GetOrDefault<ITableLayoutKnittingElementKeyReverse>().AsKey);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        if(oldLayout.GetOrDefault<ITableLayoutKnittingElementKeyUpperSwitching>().AsKey.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldLayout.GetOrDefault<ITableLayoutKnittingElementKeyUpperSwitching>().AsKey);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        if(oldSingleShape.GetOrDefault<ISingleShapeKnittingElementKey>().AsKey.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldSingleShape.GetOrDefault<ISingleShapeKnittingElementKey>().AsKey);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        var oldUnion = oldSingleShape.GetOrDefault<ISingleShapeUnion>();
        if(oldUnion.GetOrDefault<IUnionKnittingElementKeyLower>().AsKey.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldUnion.GetOrDefault<IUnionKnittingElementKeyLower>().AsKey);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        if(oldUnion.GetOrDefault<IUnionKnittingElementKeyUpper>().AsKey.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldUnion.GetOrDefault<IUnionKnittingElementKeyUpper>().AsKey);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        foreach(var oldTableItem in oldSingleShape.TableOfData().TableOfRef<ITableRefShapeMark>(TableKind.ShapeMark)) {
            if(oldTableItem.GetOrDefault<IKeyOrIdNoEmptyRef<IRefMarkShape, ITableRefMarkShape>>().AsKey.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldTableItem.GetOrDefault<IKeyOrIdNoEmptyRef<IRefMarkShape, ITableRefMarkShape>>().AsKey);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldTableItem.GetOrDefault<IKeyOrIdNoEmptyRef<IPatternElement, ITableRefPatternElement>>().AsKey.Key != 0) {
                // Pattern element references are converted with ToKey16 before the lookup.
                var oldPatternElement = patternElementsDataPresenter.PatternElementDataOf(oldTableItem.GetOrDefault<IKeyOrIdNoEmptyRef<IPatternElement, ITableRefPatternElement>>().AsKey.ToKey16());
                ExportPatternElement(oldPatternElement, newPatternElementsDataPresenter);
            }
        }
        foreach(var oldShapeElement in oldSingleShape.GetOrDefault<ISingleShapeShapeElements>()) {
            if(oldShapeElement.GetOrDefault<IShapeElementKeKey>().AsKey.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldShapeElement.GetOrDefault<IShapeElementKeKey>().AsKey);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.GetOrDefault<IShapeElementKeKeyL1>().AsKey.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldShapeElement.GetOrDefault<IShapeElementKeKeyL1>().AsKey);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.GetOrDefault<IShapeElementPatternElementKey>().AsKey.Key != 0) {
                var oldPatternElement = patternElementsDataPresenter.PatternElementDataOf(oldShapeElement.GetOrDefault<IShapeElementPatternElementKey>().AsKey.ToKey16());
                ExportPatternElement(oldPatternElement, newPatternElementsDataPresenter);
            }
            // Each shape line can refer to a range attribute and to up to six knitting elements
            // (start, end, left, right, line and middle). Each is checked separately because any
            // of them may be absent.
            foreach(var oldTableItem in oldShapeElement.GetOrDefault<IShapeElementRefLines>()) {
                var oldRangeAttributeKey = oldTableItem.GetOrDefault<IRefShapeLineRangeAttributeKey>();
                // These keys are nullable, and both null and 0 mean there is no reference.
                if(oldRangeAttributeKey.HasValue && oldRangeAttributeKey.Value.Key != 0) {
                    var oldRangeAttribute = oldSingleShape.TableOfData().TableOfRef<ITableRefRangeAttribute>(TableKind.RangeAttribute).GetOrDefault(oldRangeAttributeKey.Value);
                    ExportRangeAttribute(oldRangeAttribute, KnittingElementDataPresenter, newKnittingElementsDataPresenter);
                }
                var oldStartKey = oldTableItem.GetOrDefault<IRefShapeLineStartKeKey>();
                if(oldStartKey.HasValue && oldStartKey.Value.AsKey.Key != 0) {
                    var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldStartKey.Value.AsKey);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
                }
                var oldEndKey = oldTableItem.GetOrDefault<IRefShapeLineEndKeKey>();
                if(oldEndKey.HasValue && oldEndKey.Value.AsKey.Key != 0) {
                    var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldEndKey.Value.AsKey);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
                }
                var oldLeftKey = oldTableItem.GetOrDefault<IRefShapeLineLeftKeKey>();
                if(oldLeftKey.HasValue && oldLeftKey.Value.AsKey.Key != 0) {
                    var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldLeftKey.Value.AsKey);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
                }
                var oldRightKey = oldTableItem.GetOrDefault<IRefShapeLineRightKeKey>();
                if(oldRightKey.HasValue && oldRightKey.Value.AsKey.Key != 0) {
                    var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldRightKey.Value.AsKey);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
                }
                var oldLineKey = oldTableItem.GetOrDefault<IRefShapeLineKeKey>();
                if(oldLineKey.HasValue && oldLineKey.Value.AsKey.Key != 0) {
                    var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldLineKey.Value.AsKey);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
                }
                var oldMiddleKey = oldTableItem.GetOrDefault<IRefShapeLineMiddleKeKey>();
                if(oldMiddleKey.HasValue && oldMiddleKey.Value.AsKey.Key != 0) {
                    var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldMiddleKey.Value.AsKey);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
                }
            }
            // The shape mark layout key is looked up in the single shape's own range attribute
            // table, not in the presenter's tables.
            if(oldShapeElement.GetOrDefault<IShapeElementShapeMarkLayoutKey>().Key != 0) {
                var oldRangeAttribute = oldSingleShape.TableOfData().TableOfRef<ITableRefRangeAttribute>(TableKind.RangeAttribute).GetOrDefault(oldShapeElement.GetOrDefault<IShapeElementShapeMarkLayoutKey>());
                ExportRangeAttribute(oldRangeAttribute, KnittingElementDataPresenter, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.GetOrDefault<IShapeElementShapeMarkKeKey>().AsKey.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldShapeElement.GetOrDefault<IShapeElementShapeMarkKeKey>().AsKey);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.GetOrDefault<IShapeElementShapeMarkKeKeyL1>().AsKey.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldShapeElement.GetOrDefault<IShapeElementShapeMarkKeKeyL1>().AsKey);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.GetOrDefault<IShapeElementShapeMarkKeKeyUpper>().AsKey.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldShapeElement.GetOrDefault<IShapeElementShapeMarkKeKeyUpper>().AsKey);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.GetOrDefault<IShapeElementShapeMarkKeKeyLower>().AsKey.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldShapeElement.GetOrDefault<IShapeElementShapeMarkKeKeyLower>().AsKey);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.GetOrDefault<IShapeElementShapeMarkKeKeyStart>().AsKey.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldShapeElement.GetOrDefault<IShapeElementShapeMarkKeKeyStart>().AsKey);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
            if(oldShapeElement.GetOrDefault<IShapeElementShapeMarkKeKeyEnd>().AsKey.Key != 0) {
                var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldShapeElement.GetOrDefault<IShapeElementShapeMarkKeKeyEnd>().AsKey);
                ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
            }
        }
    }
    /// <summary>
    /// Copies the colour entry and the knitting element that a range attribute refers to. It also
    /// copies the table entry behind each of its states. Tables are read from the source
    /// presenter's table data and written to the target's.
    /// </summary>
    private void ExportRangeAttribute(ITableItemRefRangeAttribute oldRangeAttribute, IKnittingElementsDataPresenter KnittingElementDataPresenter, IKnittingElementsDataPresenter newKnittingElementsDataPresenter) {
        var TableOfKnitting = ((ITableDataPresenter)KnittingElementDataPresenter).TableOfData();
        var TableOfNewKnitting = ((ITableDataPresenter)newKnittingElementsDataPresenter).TableOfData();
        if(oldRangeAttribute.GetOrDefault<IRangeAttributeColorKey>().Key != 0) {
            ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Color, oldRangeAttribute.GetOrDefault<IRangeAttributeColorKey>());
        }
        if(oldRangeAttribute.GetOrDefault<IRangeAttributeKnittingElementKey>().AsKey.Key != 0) {
            var oldKnittingElement = KnittingElementDataPresenter.KnittingElementDataOf(oldRangeAttribute.GetOrDefault<IRangeAttributeKnittingElementKey>().AsKey);
            ExportKnittingElementHost(oldKnittingElement, newKnittingElementsDataPresenter);
        }
        foreach(var item in oldRangeAttribute.GetAllStates()) {
            switch(item.Kind) {
                case ControlDataKind.CarriageSpeed: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.CarriageSpeed, ((IControlDataCarriageSpeed)item).GetOrDefault());
                        break;
                    }
                case ControlDataKind.StitchLengthFront: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.StitchLength, ((IControlDataStitchLengthFront)item).GetOrDefault());
                        break;
                    }
                case ControlDataKind.StitchLengthRear: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.StitchLength, ((IControlDataStitchLengthRear)item).GetOrDefault());
                        break;
                    }
                case ControlDataKind.Cycles: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Cycle, ((IControlDataCycles)item).GetAll());
                        break;
                    }
                case ControlDataKind.RackingCorrection: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.RackingCorrection, ((IControlDataRackingCorrection)item).GetOrDefault());
                        break;
                    }
                case ControlDataKind.ReclaimingFront: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Reclaiming, ((IControlDataReclaimingFront)item).GetOrDefault());
                        break;
                    }
                case ControlDataKind.ReclaimingRear: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Reclaiming, ((IControlDataReclaimingRear)item).GetOrDefault());
                        break;
                    }
                case ControlDataKind.SintralFunction: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.RowSintralFunctionCall, ((IControlDataSintralFunction)item).GetOrDefault());
                        break;
                    }
                case ControlDataKind.SintralPrint: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.SintralPrint, ((IControlDataSintralPrint)item).GetAll());
                        break;
                    }
                case ControlDataKind.StitchLengthSecondFront: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.StitchLengthSecond, ((IControlDataStitchLengthSecondFront)item).GetOrDefault());
                        break;
                    }
                case ControlDataKind.StitchLengthSecondRear: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.StitchLengthSecond, ((IControlDataStitchLengthSecondRear)item).GetOrDefault());
                        break;
                    }
                case ControlDataKind.TakeDownAuxiliary: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.TakeDownAuxiliary, ((IControlDataTakeDownAuxiliary)item).GetOrDefault());
                        break;
                    }
                case ControlDataKind.TakeDownMain: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.TakeDownMain, ((IControlDataTakeDownMain)item).GetOrDefault());
                        break;
                    }
                case ControlDataKind.Yci: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Yci, ((IControlDataYci)item).GetOrDefault());
                        break;
                    }
                // Yci, Ydi and Ypi all point into the BarTensionFirstCam table.
                case ControlDataKind.Ydi: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Ydi, ((IControlDataYdi)item).GetOrDefault());
                        break;
                    }
                case ControlDataKind.Ypi: {
                        ExportTable(TableOfKnitting, TableOfNewKnitting, TableKind.Ypi, ((IControlDataYpi)item).GetOrDefault());
                        break;
                    }
                default: {
                        // A range attribute state of a kind with no case here throws. A new
                        // ControlDataKind therefore needs its own case, or exports that meet it
                        // will fail.
                        throw UtilitiesException.NotPossible();
                    }
            }
        }
    }
    /// <summary>
    /// Copies a pattern element into a stand-alone element. The element gets the exempt
    /// identification and a null name, carries copies of every table entry its drawing refers to,
    /// and receives exported copies of the knitting elements named in its rows.
    /// </summary>
    public void ExportPatternElement(IPatternElementData patternElement, out IPatternElementData newPatternElement) {
        newPatternElement = patternElement.Clone();
        newPatternElement.GetOrDefault<IPatternElementBase>().Set(IdentificationString.Exempt);
        // The name is cleared so the copy carries no name from the source.
        newPatternElement.Set((String)null);
        var oldTableData = patternElement.GetDrawingData().GetTableData();
        var tableData = newPatternElement.TableOfData();
        ExportTable(oldTableData, tableData, patternElement.GetDrawingData());
        // Knitting elements are looked up in the element's owner, so the source element must have
        // an owner that is a knitting element presenter.
        var oldKnittingElementDataPresenter = (IKnittingElementsDataPresenter)patternElement.GetOwner();
        // The new pattern element is itself the target presenter, so referenced knitting elements
        // are copied into it and its rows are remapped to their new keys.
        IKnittingElementsDataPresenter newKnittingElementDataPresenter = newPatternElement;
        foreach(var oldNeedleData in patternElement.GetDrawingData().GetAllRows()) {
            foreach(var oldKey in ((ISimpleRowData)oldNeedleData).GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys).GetKeys()) {
                // Key 0 marks an empty slot in a row.
                if(oldKey.Key != 0) {
                    var oldKnittingElement = oldKnittingElementDataPresenter.KnittingElementDataOf(oldKey);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementDataPresenter);
                }
            }
            foreach(var oldKey in ((ISimpleRowData)oldNeedleData).GetOrDefault<INeedleDataFormModuleKey>(NeedleDataKind.FormModuleKey).GetKeys()) {
                if(oldKey.Key != 0) {
                    var oldKnittingElement = oldKnittingElementDataPresenter.KnittingElementDataOf(oldKey);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementDataPresenter);
                }
            }
            foreach(var oldKey in ((ISimpleRowData)oldNeedleData).GetOrDefault<INeedleDataFormModuleKeyL1>(NeedleDataKind.FormModuleKeyL1).GetKeys()) {
                if(oldKey.Key != 0) {
                    var oldKnittingElement = oldKnittingElementDataPresenter.KnittingElementDataOf(oldKey);
                    ExportKnittingElementHost(oldKnittingElement, newKnittingElementDataPresenter);
                }
            }
        }
    }
    /// <summary>
    /// Copies every table entry that a drawing's rows refer to. This covers needle data indices,
    /// the default control data and the control data of each row, and all of them go into the new
    /// table data.
    /// </summary>
    private void ExportTable(ITableData oldTableData, ITableData tableData, IStateDataBase oldStateDataBase) {
        foreach(var oldNeedleData in oldStateDataBase.GetAllRows()) {
            // Only colour and stitch length needle data refer to tables. All other needle data
            // kinds carry nothing to copy.
            foreach(NeedleDataKind type in oldNeedleData.AvailableNeedleDataKinds()) {
                switch(type) {
                    case NeedleDataKind.ColorIndexesFront:
                    case NeedleDataKind.ColorIndexesRear: {
                        foreach(var oldValue in ((ISimpleRowData)oldNeedleData).GetOrDefault<INeedleDataColorIndex>(type).GetKeys()) {
                            if(oldValue.Key != 0) {
                                ExportTable(oldTableData, tableData, TableKind.Color, oldValue);
                            }
                            // A colour index whose parent table is the colour reference table also
                            // brings along the FrontJacquardBase entry with the same key. This
                            // check does not depend on the key being non-zero.
                            if(oldValue.ParentTableKind() == TableKind.Color) {
                                ExportTable(oldTableData, tableData, TableKind.FrontJacquardBase, oldValue);
                            }
                        }
                        continue;
                    }
                    case NeedleDataKind.StitchLengthIndexesFront:
                    case NeedleDataKind.StitchLengthIndexesRear: {
                        foreach(var oldValue in ((ISimpleRowData)oldNeedleData).GetOrDefault<INeedleDataStitchLengthIndex>(type).GetKeys()) {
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
            // The default control data are read again for each row. Repeated copies of the same
            // entries are harmless because ExportTable adds an entry only when the target lacks
            // it.
            var oldDefualtSetter = oldStateDataBase.GetDefault();
            var oldCarriageSpeed = oldDefualtSetter.Get<IControlDataCarriageSpeed>(ControlDataKind.CarriageSpeed);
            if(oldCarriageSpeed.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.CarriageSpeed, oldCarriageSpeed.GetOrDefault());
            }
            var oldStitchLengthFront = oldDefualtSetter.Get<IControlDataStitchLengthFront>(ControlDataKind.StitchLengthFront);
            if(oldStitchLengthFront.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.StitchLength, oldStitchLengthFront.GetOrDefault());
            }
            var oldStitchLengthRear = oldDefualtSetter.Get<IControlDataStitchLengthRear>(ControlDataKind.StitchLengthRear);
            if(oldStitchLengthRear.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.StitchLength, oldStitchLengthRear.GetOrDefault());
            }
            var oldIntarsiaCamCycles = oldDefualtSetter.Get<IControlDataCycles>(ControlDataKind.Cycles);
            // Cycles and Sintral print hold arrays, so empty means no array entries rather than
            // key 0.
            if(oldIntarsiaCamCycles.GetAll().Length != 0) {
                ExportTable(oldTableData, tableData, TableKind.Cycle, oldIntarsiaCamCycles.GetAll());
            }
            var oldIntarsiaCorrection = oldDefualtSetter.Get<IControlDataRackingCorrection>(ControlDataKind.RackingCorrection);
            if(oldIntarsiaCorrection.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.RackingCorrection, oldIntarsiaCorrection.GetOrDefault());
            }
            var oldIntarsiaReclaimingFront = oldDefualtSetter.Get<IControlDataReclaimingFront>(ControlDataKind.ReclaimingFront);
            if(oldIntarsiaReclaimingFront.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.Reclaiming, oldIntarsiaReclaimingFront.GetOrDefault());
            }
            var oldIntarsiaReclaimingRear = oldDefualtSetter.Get<IControlDataReclaimingRear>(ControlDataKind.ReclaimingRear);
            if(oldIntarsiaReclaimingRear.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.Reclaiming, oldIntarsiaReclaimingRear.GetOrDefault());
            }
            var oldSintralFunction = oldDefualtSetter.Get<IControlDataSintralFunction>(ControlDataKind.SintralFunction);
            if(oldSintralFunction.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.RowSintralFunctionCall, oldSintralFunction.GetOrDefault());
            }
            var oldSintralPrint = oldDefualtSetter.Get<IControlDataSintralPrint>(ControlDataKind.SintralPrint);
            if(oldSintralPrint.GetAll().Length != 0) {
                ExportTable(oldTableData, tableData, TableKind.SintralPrint, oldSintralPrint.GetAll());
            }
            var oldStitchLengthSecondFront = oldDefualtSetter.Get<IControlDataStitchLengthSecondFront>(ControlDataKind.StitchLengthSecondFront);
            if(oldStitchLengthSecondFront.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.StitchLengthSecond, oldStitchLengthSecondFront.GetOrDefault());
            }
            var oldStitchLengthSecondRear = oldDefualtSetter.Get<IControlDataStitchLengthSecondRear>(ControlDataKind.StitchLengthSecondRear);
            if(oldStitchLengthSecondRear.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.StitchLengthSecond, oldStitchLengthSecondRear.GetOrDefault());
            }
            var oldTakeDownAuxiliary = oldDefualtSetter.Get<IControlDataTakeDownAuxiliary>(ControlDataKind.TakeDownAuxiliary);
            if(oldTakeDownAuxiliary.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.TakeDownAuxiliary, oldTakeDownAuxiliary.GetOrDefault());
            }
            var oldTakeDownMain = oldDefualtSetter.Get<IControlDataTakeDownMain>(ControlDataKind.TakeDownMain);
            if(oldTakeDownMain.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.TakeDownMain, oldTakeDownMain.GetOrDefault());
            }
            var oldYci = oldDefualtSetter.Get<IControlDataYci>(ControlDataKind.Yci);
            if(oldYci.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.Yci, oldYci.GetOrDefault());
            }
            var oldYdi = oldDefualtSetter.Get<IControlDataYdi>(ControlDataKind.Ydi);
            if(oldYdi.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.Ydi, oldYdi.GetOrDefault());
            }
            var oldYpi = oldDefualtSetter.Get<IControlDataYpi>(ControlDataKind.Ypi);
            if(oldYpi.GetOrDefault().Key != 0) {
                ExportTable(oldTableData, tableData, TableKind.Ypi, oldYpi.GetOrDefault());
            }
            // Only the control data kinds present on this row are visited. Kinds not handled below
            // are ignored.
            foreach(ControlDataKind type in oldNeedleData.GetControlDataKinds()) {
                switch(type) {
                    case ControlDataKind.CarriageSpeed: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataCarriageSpeed>(ControlDataKind.CarriageSpeed);
                            // A row value whose Contains() is true is skipped, so only row values
                            // that fail that test and have a non-zero key are copied.
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.CarriageSpeed, oldValue.GetOrDefault());
                            continue;
                        }
                    case ControlDataKind.StitchLengthFront: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataStitchLengthFront>(ControlDataKind.StitchLengthFront);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.StitchLength, oldValue.GetOrDefault());
                            continue;
                        }
                    case ControlDataKind.StitchLengthRear: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataStitchLengthRear>(ControlDataKind.StitchLengthRear);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.StitchLength, oldValue.GetOrDefault());
                            continue;
                        }
                    case ControlDataKind.Cycles: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataCycles>(ControlDataKind.Cycles);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetAll().Length == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.Cycle, oldValue.GetAll());
                            continue;
                        }
                    case ControlDataKind.RackingCorrection: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataRackingCorrection>(ControlDataKind.RackingCorrection);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.RackingCorrection, oldValue.GetOrDefault());
                            continue;
                        }
                    case ControlDataKind.ReclaimingFront: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataReclaimingFront>(ControlDataKind.ReclaimingFront);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.Reclaiming, oldValue.GetOrDefault());
                            continue;
                        }
                    case ControlDataKind.ReclaimingRear: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataReclaimingRear>(ControlDataKind.ReclaimingRear);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.Reclaiming, oldValue.GetOrDefault());
                            continue;
                        }
                    case ControlDataKind.SintralFunction: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataSintralFunction>(ControlDataKind.SintralFunction);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.RowSintralFunctionCall, oldValue.GetOrDefault());
                            continue;
                        }
                    case ControlDataKind.SintralPrint: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataSintralPrint>(ControlDataKind.SintralPrint);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetAll().Length == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.SintralPrint, oldValue.GetAll());
                            continue;
                        }
                    case ControlDataKind.StitchLengthSecondFront: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataStitchLengthSecondFront>(ControlDataKind.StitchLengthSecondFront);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.StitchLengthSecond, oldValue.GetOrDefault());
                            continue;
                        }
                    case ControlDataKind.StitchLengthSecondRear: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataStitchLengthSecondRear>(ControlDataKind.StitchLengthSecondRear);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.StitchLengthSecond, oldValue.GetOrDefault());
                            continue;
                        }
                    case ControlDataKind.TakeDownAuxiliary: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataTakeDownAuxiliary>(ControlDataKind.TakeDownAuxiliary);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.TakeDownAuxiliary, oldValue.GetOrDefault());
                            continue;
                        }
                    case ControlDataKind.TakeDownMain: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataTakeDownMain>(ControlDataKind.TakeDownMain);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.TakeDownMain, oldValue.GetOrDefault());
                            continue;
                        }
                    case ControlDataKind.Yci: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataYci>(ControlDataKind.Yci);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.Yci, oldValue.GetOrDefault());
                            continue;
                        }
                    case ControlDataKind.Ydi: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataYdi>(ControlDataKind.Ydi);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.Ydi, oldValue.GetOrDefault());
                            continue;
                        }
                    case ControlDataKind.Ypi: {
                            var oldValue = ((ISimpleRowData)oldNeedleData).GetOrDefault<IControlDataYpi>(ControlDataKind.Ypi);
                            if(oldValue.Contains()) {
                                continue;
                            }
                            if(oldValue.GetOrDefault().Key == 0) {
                                continue;
                            }
                            ExportTable(oldTableData, tableData, TableKind.Ypi, oldValue.GetOrDefault());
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
    /// A host is exported through its DataKey, the knitting element data it wraps.
    /// </summary>
    public void ExportKnittingElement(IKnittingElementHost knittingElementHost, out IKnittingElementData newKnittingElementData) {
        ExportKnittingElement(knittingElementHost.DataKey, out newKnittingElementData);
    }
    /// <summary>
    /// Copies a knitting element with the exempt identification and a null name, together with the
    /// table entries its drawing refers to. Other knitting elements it names are not followed here.
    /// </summary>
    public void ExportKnittingElement(IKnittingElementData knittingElement, out IKnittingElementData newKnittingElementData) {
        newKnittingElementData = knittingElement.Clone();
        newKnittingElementData.GetOrDefault<IKnittingElementBase>().Set(IdentificationString.Exempt);
        newKnittingElementData.Set((String)null);
        var oldTableData = knittingElement.GetDrawingData().GetTableData();
        var tableData = newKnittingElementData.TableOfData();
        ExportTable(oldTableData, tableData, knittingElement.GetDrawingData());
    }
    /// <summary>
    /// The order matters here. The element is cloned first, then Select places it in the target and
    /// fixes its key, and only then is the new key read. Reading the key before Select would
    /// compare the old key with itself, and no remap would happen.
    /// </summary>
    private void ExportKnittingElementHost(IKnittingElementHost knittingElementHost, IKnittingElementsDataPresenter newKnittingElementsDataPresenter) {
        IKnittingElementData newKnittingElementData;
        this.ExportKnittingElement(knittingElementHost, out newKnittingElementData);
        // Select attaches the cloned element to the target presenter, which decides the key it
        // ends up with there.
        DependencyInjectionFactory.GetInstance<ILocalizer>().Select(newKnittingElementData, newKnittingElementsDataPresenter);
        var oldKey = knittingElementHost.DataKey.GetOrDefault<IKnittingElementBase>().GetOrDefault<IKeyBase>();
        var newKey = newKnittingElementData.GetOrDefault<IKnittingElementBase>().GetOrDefault<IKeyBase>();
        // Rewrite references to the old key in the target's pattern rows so they point at the
        // copied element.
        this.ExportKnittingElement(newKnittingElementsDataPresenter, oldKey, newKey);
    }
    private void ExportKnittingElement(IKnittingElementsDataPresenter newKnittingElementsDataPresenter, FKey16 oldKey, FKey16 newKey) {
        // Keys are remapped only when the target is a pattern element. When knitting elements go
        // into a shape data set, nothing is rewritten here, because that target has no pattern
        // rows of its own to fix.
        var patternElement = newKnittingElementsDataPresenter as IPatternElementData;
        if(patternElement != null) {
            // If Select kept the old key, the rows already point at the right element, and
            // rewriting would only repeat the same entries.
            if(oldKey.Key != newKey.Key) {
                // Collect every SourceRegion value that carries the right or the left garment part
                // flag. Keys in the pattern rows are stored with these region bits ORed onto the
                // element key, so the remap below has to try each combination. For example, with
                // region bits R, an old key 3 and a new key 7, a row entry 3|R becomes 7|R and
                // keeps its region bits.
                var sourceRegions = typeof(SourceRegion).GetEnumValues().OfType<SourceRegion>().Where(x => ((UInt16)(x) & (UInt16)SourceRegion.RightGarmentPart) == (UInt16)SourceRegion.RightGarmentPart || ((UInt16)x & (UInt16)SourceRegion.LeftGarmentPart) == (UInt16)SourceRegion.LeftGarmentPart).ToArray();
                // The element is found again by its new key inside the target, because its type
                // decides which key columns may refer to it.
                var knittingElement = patternElement.GetOrDefault<IKnittingElementHost>().FirstOrDefault(x => x.DataKey.GetOrDefault<IKnittingElementBase>().GetOrDefault<IKeyBase>().Key == newKey.Key);
                var knittingElementType = knittingElement?.DataKey.GetKnittingElementType();
                if(knittingElementType == KnittingElementTypes.JacquardElement) {
                    var patternTableData = patternElement.GetDrawingData().GetTableData();
                    if(patternTableData != null) {
                        var jacquardElement = patternTableData.TableOf<ITableJacquard>(TableKind.FrontJacquards);
                        // Jacquard items are matched by key path. The list is materialised with
                        // ToArray before adding, so the loop does not enumerate the table it is
                        // growing.
                        var items = ((IEnumerable<ITableItemJacquard>)jacquardElement).Where(x => x.KeyPath == oldKey.ToKeyPath()).ToArray();
                        foreach(var item in items) {
                            // Each matching item is copied under the new key path and the old item
                            // is left in place. The table then holds both paths for the same
                            // settings.
                            var newTableItem = item.Clone();
                            newTableItem.KeyPath = newKey.ToKeyPath();
                            jacquardElement.Add(newTableItem);
                        }
                    }
                }

                // Only the form and shape module types are written into the FormModuleKey column,
                // so only they need that column rewritten. The KeKey pass below runs for every
                // type.
                if(knittingElementType == KnittingElementTypes.FormModule
                   || knittingElementType == KnittingElementTypes.FormModuleL1
                   || knittingElementType == KnittingElementTypes.ShapeModule
                   || knittingElementType == KnittingElementTypes.ShapeModuleL1
                   || knittingElementType == KnittingElementTypes.ShapeModuleCombination) {
                    foreach(var needleData in patternElement.GetDrawingData().GetAllRows()) {
                        if(!needleData.IsEmpty(NeedleDataKind.FormModuleKey)) {
                            var formModuleKeys = ((ISimpleRowData)needleData).GetOrDefault<INeedleDataFormModuleKey>(NeedleDataKind.FormModuleKey);
                            foreach(var region in sourceRegions) {
                                var oldMergeKey = new FKey16((UInt16)(oldKey.Key | (UInt16)region));
                                if(formModuleKeys.Contains(oldMergeKey)) {
                                    // The key list is cloned, edited and stored back through
                                    // needleData.Set. The row changes only through that Set call.
                                    var target1 = formModuleKeys.Clone();
                                    var newMergeKey = new FKey16((UInt16)(newKey.Key | (UInt16)region));
                                    // The replacement is done once per region whose merged old key
                                    // is present. A row holding several region variants of the
                                    // same key gets each one rewritten in turn.
                                    target1.Set(oldMergeKey, newMergeKey);
                                    needleData.Set(NeedleDataKind.FormModuleKey, target1);
                                }
                            }
                        }
                    }
                }
                // Every element type may appear in the KeKey column, so this pass runs whatever
                // type the element has.
                foreach(var needleData in patternElement.GetDrawingData().GetAllRows()) {
                    if(!needleData.IsEmpty(NeedleDataKind.KeKeys)) {
                        var keKeys = ((ISimpleRowData)needleData).GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys);
                        foreach(var region in sourceRegions) {
                            var oldMergeKey = new FKey16((UInt16)(oldKey.Key | (UInt16)region));
                            if(keKeys.Contains(oldMergeKey)) {
                                var target1 = keKeys.Clone();
                                var newMergeKey = new FKey16((UInt16)(newKey.Key | (UInt16)region));
                                target1.Set(oldMergeKey, newMergeKey);
                                needleData.Set(NeedleDataKind.KeKeys, target1);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Exports a pattern element and places the copy in the target presenter through the localizer.
    /// The extra argument passed to Select is true here, while knitting elements are selected
    /// without it.
    /// </summary>
    private void ExportPatternElement(IPatternElementData patternElement, IPatternElementsDataPresenter newPatternElementsDataPresenter) {
        IPatternElementData newPatternElement;
        this.ExportPatternElement(patternElement, out newPatternElement);
        var localizer = DependencyInjectionFactory.GetInstance<ILocalizer>();
        localizer.Select(newPatternElement, newPatternElementsDataPresenter, true);
    }
    private void ExportTable(ITableData oldTableData, ITableData tableData, TableKind kind, Key16 key) {
        switch(kind) {
            case TableKind.FrontJacquardBase:
            case TableKind.FrontJacquardTechnologyBase:
            case TableKind.TechnologyPhaseNumberBase:
            case TableKind.ColorPatternBase:
            case TableKind.ColorYarnsNameBase:
            case TableKind.NeedleSelectionPatternBase:
            case TableKind.YarnBase:
            case TableKind.KnittingElementsHeadline: {
                    var oldTableOfRef = oldTableData.TableOfRef<ITableRefBase>(kind);
                    var newTableOfRef = tableData.TableOfRef<ITableRefBase>(kind);
                    // The Contains check makes the copy idempotent. An entry referenced many
                    // times, from many rows or elements, is copied only once, and an entry that
                    // already exists in the target is left as it is.
                    if(!newTableOfRef.Contains(key)) {
                        var newValue = (ITableItemRefParameterBase)oldTableOfRef.GetOrDefault(key).Clone();
                        // Copied parameter references are marked TableParameterState.Invalid in
                        // the target.
                        newValue.Set((UInt16)TableParameterState.Invalid);
                        newTableOfRef.AddOrUpdate(newValue);
                    }
                    break;
                }
            // Base tables of knitting elements, pattern elements and shapes are never copied as
            // table entries. Those objects reach the target only through their own export methods.
            case TableKind.KnittingElementsBase:
            case TableKind.PatternElementsBase:
            case TableKind.ShapesBase: {
                    break;
                }
            // Every other kind is copied as a plain table entry, with no state change.
            default: {
                    var oldTableOf = oldTableData.TableOf<ITable>(kind);
                    var newTableOf = tableData.TableOf<ITable>(kind);
                    if(!newTableOf.Contains(key)) {
                        newTableOf.AddOrUpdate(oldTableOf.GetOrDefault(key).Clone());
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// This overload handles only IntarsiaNumbers, SintralParameters and XBoardSettings. For any
    /// other kind it does nothing.
    /// </summary>
    private void ExportTable(ITableData oldTableData, ITableData tableData, TableKind kind, Key16[] keys) {
        switch(kind) {
            case TableKind.Cycle: {
                    var oldTableOfRef = oldTableData.TableOfRef<ITableRefBase>(kind);
                    var newTableOfRef = tableData.TableOfRef<ITableRefBase>(kind);
                    foreach(var key in keys) {
                        if(!newTableOfRef.Contains(key)) {
                            // Intarsia number references are marked Invalid in the same way as the
                            // single-key parameter references.
                            var newValue = (ITableItemRefParameterBase)oldTableOfRef.GetOrDefault(key).Clone();
                            newValue.Set((UInt16)TableParameterState.Invalid);
                            newTableOfRef.AddOrUpdate(newValue);
                        }
                    }
                    break;
                }
            case TableKind.SintralPrint: {
                    var oldTableOfRef = oldTableData.TableOfRef<ITableRefBase>(kind);
                    var newTableOfRef = tableData.TableOfRef<ITableRefBase>(kind);
                    foreach(var key in keys) {
                        if(!newTableOfRef.Contains(key)) {
                            // Sintral parameters are copied without touching their state, unlike
                            // the intarsia numbers above.
                            var newValue = oldTableOfRef.GetOrDefault(key).Clone();
                            newTableOfRef.AddOrUpdate(newValue);
                        }
                    }
                    break;
                }
            case TableKind.StitchLength: {
                    var oldTableOf = oldTableData.TableOf<ITable>(kind);
                    var newTableOf = tableData.TableOf<ITable>(kind);
                    foreach(var key in keys) {
                        if(!newTableOf.Contains(key)) {
                            newTableOf.AddOrUpdate(oldTableOf.GetOrDefault(key).Clone());
                        }
                    }
                    break;
                }
        }
    }
} // class
} // namespace
