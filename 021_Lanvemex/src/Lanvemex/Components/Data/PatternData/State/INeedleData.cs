using System;

namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>
  /// Each typed needle data interface fixes the element type and redeclares GetWriteable with new,
  /// so the writable view comes back typed.
  /// </summary>
  public interface INeedleDataSingleShapeKey : INeedleDataBase<Key16>
  {
    new INeedleDataSingleShapeKeyRw GetWriteable();
  }

  /// <summary>
  /// FKey16 arrays here and for the L1, jacquard and Ke keys; Key16 for shape, colour and line
  /// keys.
  /// </summary>
  public interface INeedleDataFormModuleKey : INeedleDataBase<FKey16>
  {
    new INeedleDataFormModuleKeyRw GetWriteable();
  }

  public interface INeedleDataYarnCarrierColor : INeedleDataBase<Key16>
  {
    new INeedleDataYarnCarrierColorRw GetWriteable ();
  }

  public interface INeedleDataShapeFlagsL1 : INeedleDataBase<ShapeFlags>
  {
    new INeedleDataShapeFlagsL1Rw GetWriteable();
  }

  public interface INeedleDataFormModuleKeyL1 : INeedleDataBase<FKey16>
  {
    new INeedleDataFormModuleKeyL1Rw GetWriteable();
  }

  public interface INeedleDataJacquardKey : INeedleDataBase<FKey16>
  {
    new INeedleDataJacquardKeyRw GetWriteable();
  }

  /// <summary>
  /// Key32 per needle, the same key type as a row's RowId.
  /// </summary>
  public interface INeedleDataSourceRow : INeedleDataBase<Key32>
  {
    new INeedleDataSourceRowRw GetWriteable();
  }

  public interface INeedleDataRasterReferenceKey : INeedleDataBase<Key16>
  {
    new INeedleDataRasterReferenceKeyRw GetWriteable();
  }

  /// <summary>
  /// Stored symbols carry an offset in the three most significant bits; GetWithoutOffset strips it.
  /// </summary>
  public interface INeedleDataVisualSymbol : INeedleDataBase<SymbolId>
  {
    new INeedleDataVisualSymbolRw GetWriteable();
    /// <summary>
    /// Returns all Visual Symbols without the offset stored (3MSB)
    /// </summary>
    /// <returns></returns>
    SymbolId[] GetWithoutOffset ();
  }

  /// <summary>
  /// The writable view has no GetWriteable to redeclare, only GetWithoutOffset.
  /// </summary>
  public interface INeedleDataVisualSymbolRw : INeedleDataBaseRw<SymbolId>
  {
    /// <summary>
    /// Returns all Visual Symbols without the offset stored (3MSB)
    /// </summary>
    /// <returns></returns>
    SymbolId[] GetWithoutOffset ();
  }

  public interface INeedleDataKeKey : INeedleDataBase<FKey16>
  {
    new INeedleDataKeKeyRw GetWriteable ();
  }

  /// <summary>
  /// X and Y offsets are stored unsigned, so they cannot hold negative values.
  /// </summary>
  public interface INeedleDataKeOffsetX : INeedleDataBase<UInt16>
  {
    new INeedleDataKeOffsetXRw GetWriteable();
  }
  public interface INeedleDataKeOffsetY : INeedleDataBase<UInt16>
  {
    new INeedleDataKeOffsetYRw GetWriteable();
  }

  /// <summary>
  /// Left, right, top and bottom line keys are four separate arrays, one per side.
  /// </summary>
  public interface INeedleDataShapeLineKeyLeft : INeedleDataBase<Key16>
  {
    new INeedleDataShapeLineKeyLeftRw GetWriteable();
  }
  public interface INeedleDataShapeLineKeyRight : INeedleDataBase<Key16>
  {
    new INeedleDataShapeLineKeyRightRw GetWriteable();
  }
  public interface INeedleDataShapeLineKeyTop : INeedleDataBase<Key16>
  {
    new INeedleDataShapeLineKeyTopRw GetWriteable();
  }
  public interface INeedleDataShapeLineKeyBottom : INeedleDataBase<Key16>
  {
    new INeedleDataShapeLineKeyBottomRw GetWriteable();
  }

  public interface INeedleDataSymbolId : INeedleDataBase<SymbolId>
  {
    new INeedleDataSymbolIdRw GetWriteable();
  }

  /// <summary>
  /// Represents needle allocation on the front bed. The Id describes a group of needles that are working together.
  /// </summary>
  public interface INeedleDataNeedleAllocationFront : INeedleDataBase<NeedleAllocationId>
  {
    new INeedleDataNeedleAllocationFrontRw GetWriteable ();
  }
  /// <summary>
  /// Represents needle allocation on the rear bed. The Id describes a group of needles that are working together.
  /// </summary>
  public interface INeedleDataNeedleAllocationRear : INeedleDataBase<NeedleAllocationId>
  {
    new INeedleDataNeedleAllocationRearRw GetWriteable ();
  }

  /// <summary>
  /// Represents needle allocation on the front bed. The Id describes a group of needles that are working together.
  /// </summary>
  public interface INeedleDataNeedleAllocationAuxFront : INeedleDataBase<NeedleAllocationId>
  {
    new INeedleDataNeedleAllocationAuxFrontRw GetWriteable ();
  }
  /// <summary>
  /// Represents needle allocation on the rear bed. The Id describes a group of needles that are working together.
  /// </summary>
  public interface INeedleDataNeedleAllocationAuxRear : INeedleDataBase<NeedleAllocationId>
  {
    new INeedleDataNeedleAllocationAuxRearRw GetWriteable ();
  }

  /// <summary>
  /// Selection of Needles
  /// </summary>
  public interface INeedleDataSelection : INeedleDataBase<SelectionKind>
  {
    new INeedleDataSelectionRw GetWriteable ();
  }

  /// <summary>
  /// Unsigned 16-bit value per needle.
  /// </summary>
  public interface INeedleDataSourceNeedle : INeedleDataBase<UInt16>
  {
    new INeedleDataSourceNeedleRw GetWriteable();

  }

  /// <summary>
  /// Data for KnittingYarnArea
  /// </summary>
  public interface INeedleDataYarnArea : INeedleDataBase<UInt16>
  {
    new INeedleDataYarnAreaRw GetWriteable ();
  }

  /// <summary>
  /// One byte per needle; the same layout serves the modification, protection and changed flags.
  /// </summary>
  public interface INeedleDataTransferBlocking : INeedleDataBase<byte>
  {
    new INeedleDataTransferBlockingRw GetWriteable();
  }

  public interface INeedleDataTechnicInsertion : INeedleDataBase<byte>
  {
    new INeedleDataTechnicInsertionRw GetWriteable();
  }

  /// <summary>Enum based selection of NeedleActions</summary>
  public interface INeedleDataNeedleActionFront : INeedleDataNeedleAction
  {
    new INeedleDataNeedleActionFrontRw GetWriteable();
  }

  /// <summary>Enum based selection of NeedleActions</summary>
  public interface INeedleDataNeedleActionRear : INeedleDataNeedleAction
  {
    new INeedleDataNeedleActionRearRw GetWriteable();
  }

  /// <summary>Marks that decide whether the needle is colored transparently</summary>
  public interface INeedleDataTransparency : INeedleDataBase<NeedleTransparency>
  {
    new INeedleDataTransparencyRw GetWriteable();
  }

  /// <summary>Arbitrary marks that can be displayed as needed</summary>
  public interface INeedleDataRangeMarks : INeedleDataBase<NeedleRangeMark>
  {
    new INeedleDataRangeMarksRw GetWriteable();
  }

  public interface INeedleDataModificationFlag : INeedleDataBase<byte>
  {
    new INeedleDataModificationFlagRw GetWriteable();
  }

  public interface INeedleDataProtectionFlag : INeedleDataBase<byte>
  {
    new INeedleDataProtectionFlagRw GetWriteable();
  }

  public interface INeedleDataChangedFlag : INeedleDataBase<byte>
  {
    new INeedleDataChangedFlagRw GetWriteable();
  }

  /// <summary>
  /// ExpandFlags per needle.
  /// </summary>
  public interface INeedleDataExpandFlag : INeedleDataBase<ExpandFlags>
  {
    new INeedleDataExpandFlagRw GetWriteable();
  }

  /// <summary>
  /// Front and rear variants share a base interface; only their writable types differ.
  /// </summary>
  public interface INeedleDataColorIndexFront : INeedleDataColorIndex
  {
    new INeedleDataColorIndexFrontRw GetWriteable();
  }
  public interface INeedleDataColorIndexRear : INeedleDataColorIndex
  {
    new INeedleDataColorIndexRearRw GetWriteable();
  }

  public interface INeedleDataStitchLengthIndexFront : INeedleDataStitchLengthIndex
  {
    new INeedleDataStitchLengthIndexFrontRw GetWriteable();
  }
  public interface INeedleDataStitchLengthIndexRear : INeedleDataStitchLengthIndex
  {
    new INeedleDataStitchLengthIndexRearRw GetWriteable();
  }

  public interface INeedleDataStitchLengthSecondFront : INeedleDataStitchLengthSecond
  {
    new INeedleDataStitchLengthSecondFrontRw GetWriteable();
  }
  public interface INeedleDataStitchLengthSecondRear : INeedleDataStitchLengthSecond
  {
    new INeedleDataStitchLengthSecondRearRw GetWriteable();
  }

  public interface INeedleDataColorAssignmentKey : INeedleDataBase<Key16>
  {
    new INeedleDataColorAssignmentKeyRw GetWriteable();
  }
  
  /// <summary>
  /// Like INeedleDataShapeFlagsL1, but stored and written through a separate array.
  /// </summary>
  public interface INeedleDataShapeFlags : INeedleDataBase<ShapeFlags>
  {
    new INeedleDataShapeFlagsRw GetWriteable();
  }
}
