using System;

namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>
  /// The shared read views of the front and rear needle data, by element type: colour and stitch
  /// length indexes are Key16 keys, needle actions NeedleActionId, second stitch lengths
  /// StitchLengthSecondKind.
  /// </summary>
  public interface INeedleDataNeedleAction : INeedleDataBase<NeedleActionId> { }
  public interface INeedleDataColorIndex : INeedleDataBase<Key16> { }
  public interface INeedleDataStitchLengthIndex : INeedleDataBase<Key16> { }
  public interface INeedleDataStitchLengthSecond : INeedleDataBase<StitchLengthSecondKind> { }

  /// <summary>
  /// The writable views that GetWriteable hands back: each has the element type of its read view;
  /// front and rear share the writable view of their common read view.
  /// </summary>
  public interface INeedleDataNeedleActionRw : INeedleDataBaseRw<NeedleActionId> { }
  public interface INeedleDataNeedleActionFrontRw : INeedleDataNeedleActionRw { }
  public interface INeedleDataNeedleActionRearRw : INeedleDataNeedleActionRw { }
  public interface INeedleDataColorIndexRw : INeedleDataBaseRw<Key16>
  {
    /// <summary>
    /// Whether the colour indexes are switched on for the row, as the image conversion sets it.
    /// </summary>
    bool EnabledColorIndex { get; set; }
  }
  public interface INeedleDataColorIndexFrontRw : INeedleDataColorIndexRw { }
  public interface INeedleDataColorIndexRearRw : INeedleDataColorIndexRw { }
  public interface INeedleDataStitchLengthIndexRw : INeedleDataBaseRw<Key16> { }
  public interface INeedleDataStitchLengthIndexFrontRw : INeedleDataStitchLengthIndexRw { }
  public interface INeedleDataStitchLengthIndexRearRw : INeedleDataStitchLengthIndexRw { }
  public interface INeedleDataStitchLengthSecondRw : INeedleDataBaseRw<StitchLengthSecondKind> { }
  public interface INeedleDataStitchLengthSecondFrontRw : INeedleDataStitchLengthSecondRw { }
  public interface INeedleDataStitchLengthSecondRearRw : INeedleDataStitchLengthSecondRw { }
  public interface INeedleDataSingleShapeKeyRw : INeedleDataBaseRw<Key16> { }
  public interface INeedleDataFormModuleKeyRw : INeedleDataBaseRw<FKey16> { }
  public interface INeedleDataYarnCarrierColorRw : INeedleDataBaseRw<Key16> { }
  public interface INeedleDataShapeFlagsL1Rw : INeedleDataBaseRw<ShapeFlags> { }
  public interface INeedleDataFormModuleKeyL1Rw : INeedleDataBaseRw<FKey16> { }
  public interface INeedleDataJacquardKeyRw : INeedleDataBaseRw<FKey16> { }
  public interface INeedleDataSourceRowRw : INeedleDataBaseRw<Key32> { }
  public interface INeedleDataRasterReferenceKeyRw : INeedleDataBaseRw<Key16> { }
  public interface INeedleDataKeKeyRw : INeedleDataBaseRw<FKey16> { }
  public interface INeedleDataKeOffsetXRw : INeedleDataBaseRw<UInt16> { }
  public interface INeedleDataKeOffsetYRw : INeedleDataBaseRw<UInt16> { }
  public interface INeedleDataShapeLineKeyLeftRw : INeedleDataBaseRw<Key16> { }
  public interface INeedleDataShapeLineKeyRightRw : INeedleDataBaseRw<Key16> { }
  public interface INeedleDataShapeLineKeyTopRw : INeedleDataBaseRw<Key16> { }
  public interface INeedleDataShapeLineKeyBottomRw : INeedleDataBaseRw<Key16> { }
  public interface INeedleDataSymbolIdRw : INeedleDataBaseRw<SymbolId> { }
  public interface INeedleDataNeedleAllocationFrontRw : INeedleDataBaseRw<NeedleAllocationId> { }
  public interface INeedleDataNeedleAllocationRearRw : INeedleDataBaseRw<NeedleAllocationId> { }
  public interface INeedleDataNeedleAllocationAuxFrontRw : INeedleDataBaseRw<NeedleAllocationId> { }
  public interface INeedleDataNeedleAllocationAuxRearRw : INeedleDataBaseRw<NeedleAllocationId> { }
  public interface INeedleDataSelectionRw : INeedleDataBaseRw<SelectionKind>
  {
    /// <summary>Whether the selection was the last one changed; kept as set.</summary>
    bool LastChanged { get; set; }
  }
  public interface INeedleDataSourceNeedleRw : INeedleDataBaseRw<UInt16> { }
  public interface INeedleDataYarnAreaRw : INeedleDataBaseRw<UInt16> { }
  public interface INeedleDataTransferBlockingRw : INeedleDataBaseRw<byte> { }
  public interface INeedleDataTechnicInsertionRw : INeedleDataBaseRw<byte> { }
  public interface INeedleDataTransparencyRw : INeedleDataBaseRw<NeedleTransparency> { }
  public interface INeedleDataRangeMarksRw : INeedleDataBaseRw<NeedleRangeMark> { }
  public interface INeedleDataModificationFlagRw : INeedleDataBaseRw<byte> { }
  public interface INeedleDataProtectionFlagRw : INeedleDataBaseRw<byte> { }
  public interface INeedleDataChangedFlagRw : INeedleDataBaseRw<byte> { }
  public interface INeedleDataExpandFlagRw : INeedleDataBaseRw<ExpandFlags> { }
  public interface INeedleDataColorAssignmentKeyRw : INeedleDataBaseRw<Key16> { }
  public interface INeedleDataShapeFlagsRw : INeedleDataBaseRw<ShapeFlags> { }
}
