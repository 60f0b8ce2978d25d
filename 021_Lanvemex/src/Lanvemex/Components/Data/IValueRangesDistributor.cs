/*
 * Declares a read-only contract through which callers get the size limits of a pattern and the
 * lowest and highest value allowed for each editable dialog, table, check and configuration value.
 * ExtractConfiguration is the only method and the only way named here to load or refresh those
 * values. Every other member is a get-only property, so consumers can read limits but cannot
 * change them through this interface. Bounds mostly come in pairs named Area_Field_MinValue and
 * Area_Field_MaxValue, with a few single maxima and one default. GuidAttribute gives the interface
 * a fixed identifier.
 */
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data;

/// <summary>
/// Interface of component ValueRangesDistributor 
/// </summary>
[Lanvemex.Singleton]
[Guid("15A95BAC-AA04-43DC-A091-808B671CB016")]
public interface IValueRangesDistributor
{
    /// <summary>
    /// Gets/updates configuration values
    /// </summary>
    /// <returns>true ~ okay, false ~ error</returns>
    bool ExtractConfiguration();

    // Access to Pattern configuration:

    ushort Pattern_MaxRows { get; }

    /// <summary>
    /// Like every Pattern_ limit, this is an unsigned 16-bit value, so a limit can never be
    /// negative or exceed 65535.
    /// </summary>
    ushort Pattern_MaxNeedles { get; }

    /// <summary>
    /// Separate caps exist per track and under the Old name, so a count that passes one of these
    /// checks has not been checked against the others.
    /// </summary>
    ushort Pattern_MaxCntYc { get; }

    ushort Pattern_MaxCntYcOld { get; }

    ushort Pattern_MaxCntYcPerTrack { get; }

    ushort Pattern_MaxNeedleBeds { get; }

    ushort Pattern_MaxKnitSys { get; }

    ushort Pattern_MaxGauge { get; }

    /// <summary>
    /// The KnittingElement_ limits are declared apart from the Pattern_ ones, so one knitting
    /// element and a whole pattern can be held to different row and needle counts.
    /// </summary>
    ushort KnittingElement_MaxRows { get; }

    ushort KnittingElement_MaxNeedles { get; }

    // Range setting / getting of parameter:

    ushort Dialog_StitchDensity_MaxValue { get; }
    /// <summary>
    /// Together with the maximum above, this bounds the stitch density entered in a dialog; both
    /// are ushort, so the lower bound is at least 0.
    /// </summary>
    ushort Dialog_StitchDensity_MinValue { get; }

    /// <summary>
    /// Maximum of table Yci.YciIndex
    /// </summary>
    ushort Table_MaxYciIndex { get; }

    /// <summary>
    /// Unlike the pairs below, this pair names no table and no field.
    /// </summary>
    ushort Table_SubItem_MinValue { get; }

    ushort Table_SubItem_MaxValue { get; }

    /// <summary>
    /// The Wm bounds are double, so fractional values are allowed, while the N, Wmi, Wmc and later
    /// TakeDownMain fields use ushort and accept whole numbers only.
    /// </summary>
    double Table_TakeDownMain_WmValue_MinValue { get; }

    double Table_TakeDownMain_WmValue_MaxValue { get; }

    /// <summary>
    /// WmMin and WmMax each have their own pair of bounds, so checking each field against its own
    /// range does not make sure WmMin stays at or below WmMax.
    /// </summary>
    double Table_TakeDownMain_WmMin_MinValue { get; }

    double Table_TakeDownMain_WmMin_MaxValue { get; }

    double Table_TakeDownMain_WmMax_MinValue { get; }

    double Table_TakeDownMain_WmMax_MaxValue { get; }

    ushort Table_TakeDownMain_NMin_MinValue { get; }

    ushort Table_TakeDownMain_NMin_MaxValue { get; }

    ushort Table_TakeDownMain_NMax_MinValue { get; }

    ushort Table_TakeDownMain_NMax_MaxValue { get; }

    ushort Table_TakeDownMain_Wmi_MinValue { get; }

    ushort Table_TakeDownMain_Wmi_MaxValue { get; }

    ushort Table_TakeDownMain_Wmc_MinValue { get; }

    ushort Table_TakeDownMain_Wmc_MaxValue { get; }

    ushort Table_TakeDownMain_WmPlusC_MinValue { get; }

    ushort Table_TakeDownMain_WmPlusC_MaxValue { get; }

    ushort Table_TakeDownMain_WmkPlusC_MinValue { get; }

    ushort Table_TakeDownMain_WmkPlusC_MaxValue { get; }

    ushort Table_TakeDownMain_WmTurnBack_MinValue { get; }

    ushort Table_TakeDownMain_WmTurnBack_MaxValue { get; }

    /// <summary>
    /// Auxiliary take-down fields have their own pairs, independent of the TakeDownMain ranges
    /// above.
    /// </summary>
    ushort Table_TakeDownAuxiliary_Wplus_MinValue { get; }

    ushort Table_TakeDownAuxiliary_Wplus_MaxValue { get; }

    ushort Table_TakeDownAuxiliary_WplusP_MinValue { get; }

    ushort Table_TakeDownAuxiliary_WplusP_MaxValue { get; }

    ushort Table_TakeDownAuxiliary_WplusC_MinValue { get; }

    ushort Table_TakeDownAuxiliary_WplusC_MaxValue { get; }

    /// <summary>
    /// Speed0, Speed1 and Speed each have their own double pair, so a value valid for one speed
    /// field is not thereby valid for another.
    /// </summary>
    double Table_CarriageSpeed_Speed0_MinValue { get; }

    double Table_CarriageSpeed_Speed0_MaxValue { get; }

    double Table_CarriageSpeed_Speed1_MinValue { get; }

    double Table_CarriageSpeed_Speed1_MaxValue { get; }

    double Table_CarriageSpeed_Speed_MinValue { get; }

    double Table_CarriageSpeed_Speed_MaxValue { get; }

    /// <summary>
    /// Four bounds cover two fields: for example Table_Cycle_Min_MaxValue is the largest value the
    /// Cycle Min field may take, not the smallest allowed Max.
    /// </summary>
    ushort Table_Cycle_Min_MinValue { get; }

    ushort Table_Cycle_Min_MaxValue { get; }

    ushort Table_Cycle_Max_MinValue { get; }

    ushort Table_Cycle_Max_MaxValue { get; }

    double Table_StitchLength_Np_MinValue { get; }

    double Table_StitchLength_Np_MaxValue { get; }

    double Table_StitchLengthSecond_Value_MinValue { get; }

    double Table_StitchLengthSecond_Value_MaxValue { get; }

    double Table_Reclaiming_Value_MinValue { get; }

    double Table_Reclaiming_Value_MaxValue { get; }

    /// <summary>
    /// sbyte lets the correction bounds be negative; any value returned must lie between -128 and
    /// 127.
    /// </summary>
    sbyte Table_RackingCorrection_Correction_MinValue { get; }

    sbyte Table_RackingCorrection_Correction_MaxValue { get; }

    /// <summary>
    /// Speed uses byte rather than sbyte, so its bounds run from 0 to 255 and cannot go negative.
    /// </summary>
    byte Table_RackingCorrection_Speed_MinValue { get; }

    byte Table_RackingCorrection_Speed_MaxValue { get; }

    sbyte Table_RackingCorrection_Overracking_MinValue { get; }

    sbyte Table_RackingCorrection_Overracking_MaxValue { get; }

    /// <summary>
    /// From here most pairs are declared with Max before Min; order has no effect in an interface,
    /// so callers must pick each member by name.
    /// </summary>
    double Table_Yci_Ka_MaxValue { get; }

    double Table_Yci_Ka_MinValue { get; }

    double Table_Yci_Kb_MaxValue { get; }

    double Table_Yci_Kb_MinValue { get; }

    double Table_Yci_Kia_MaxValue { get; }

    double Table_Yci_Kia_MinValue { get; }

    double Table_Yci_Kib_MaxValue { get; }

    double Table_Yci_Kib_MinValue { get; }

    double Table_Yci_Msec_MaxValue { get; }

    double Table_Yci_Msec_MinValue { get; }

    /// <summary>
    /// V is bounded as a byte, so unlike the double Yci factors above it takes whole numbers from 0
    /// to 255.
    /// </summary>
    byte Table_Yci_V_MaxValue { get; }

    byte Table_Yci_V_MinValue { get; }

    /// <summary>
    /// Left and right positions each have their own double range, so nothing here requires Left to
    /// be less than Right.
    /// </summary>
    double Table_Ydi_PositionLeft_MaxValue { get; }

    double Table_Ydi_PositionLeft_MinValue { get; }

    double Table_Ydi_PositionRight_MaxValue { get; }

    double Table_Ydi_PositionRight_MinValue { get; }

    /// <summary>
    /// Widths and height offsets are bounded separately for each side, so the left and right ranges
    /// may differ.
    /// </summary>
    double Table_Ypi_MeshWidthToLeft_MaxValue { get; }

    double Table_Ypi_MeshWidthToLeft_MinValue { get; }

    double Table_Ypi_MeshWidthToRight_MaxValue { get; }

    double Table_Ypi_MeshWidthToRight_MinValue { get; }

    double Table_Ypi_HeightOffsetToLeft_MaxValue { get; }

    double Table_Ypi_HeightOffsetToLeft_MinValue { get; }

    double Table_Ypi_HeightOffsetToRight_MaxValue { get; }

    double Table_Ypi_HeightOffsetToRight_MinValue { get; }

    byte Table_YarnCarrier_HomeLeftPosition_MaxValue { get; }

    byte Table_YarnCarrier_HomeLeftPosition_MinValue { get; }

    byte Table_YarnCarrier_HomeRightPosition_MaxValue { get; }

    byte Table_YarnCarrier_HomeRightPosition_MinValue { get; }

    byte Table_YarnCarrier_ClampAfterRow_MaxValue { get; }

    byte Table_YarnCarrier_ClampAfterRow_MinValue { get; }

    byte Table_YarnCarrier_ClampOpenAfterRow_MaxValue { get; }

    byte Table_YarnCarrier_ClampOpenAfterRow_MinValue { get; }

    /// <summary>
    /// WaitingPosition is ushort, while the neighbouring yarn carrier fields are byte or double, so
    /// its range can go beyond 255.
    /// </summary>
    ushort Table_YarnCarrier_WaitingPosition_MaxValue { get; }

    ushort Table_YarnCarrier_WaitingPosition_MinValue { get; }

    double Table_YarnCarrier_CorrectionLeft_MaxValue { get; }

    double Table_YarnCarrier_CorrectionLeft_MinValue { get; }

    double Table_YarnCarrier_CorrectionRight_MaxValue { get; }

    double Table_YarnCarrier_CorrectionRight_MinValue { get; }

    double Table_YarnCarrier_YdLeft_MaxValue { get; }

    double Table_YarnCarrier_YdLeft_MinValue { get; }

    double Table_YarnCarrier_YdRight_MaxValue { get; }

    double Table_YarnCarrier_YdRight_MinValue { get; }

    /// <summary>
    /// Ncc is a signed short, so its minimum may be negative.
    /// </summary>
    short Table_Yc_Ncc_MaxValue { get; }

    short Table_Yc_Ncc_MinValue { get; }

    /// <summary>
    /// A default rather than a bound; no range for this field is declared here.
    /// </summary>
    short Table_Yc_EngagingWidth_DefaultValue { get; }

    /// <summary>
    /// Every ShapeLine bound is a signed short, so minimums such as those for coordinates can be
    /// negative and all values lie between -32768 and 32767.
    /// </summary>
    short Table_ShapeLine_FactorRepeat_MinValue { get; }

    short Table_ShapeLine_FactorRepeat_MaxValue { get; }

    short Table_ShapeLine_CoordinateX_MinValue { get; }

    short Table_ShapeLine_CoordinateX_MaxValue { get; }

    short Table_ShapeLine_CoordinateY_MinValue { get; }

    short Table_ShapeLine_CoordinateY_MaxValue { get; }

    /// <summary>
    /// The stepping factor for coordinates is separate from the X and Y ranges above it.
    /// </summary>
    short Table_ShapeLine_Coordinate_SteppingFactor_MinValue { get; }

    short Table_ShapeLine_Coordinate_SteppingFactor_MaxValue { get; }

    short Table_ShapeLine_NarrowingWidth_MinValue { get; }

    short Table_ShapeLine_NarrowingWidth_MaxValue { get; }

    short Table_ShapeLine_NarrowingIncrDecr_MinValue { get; }

    short Table_ShapeLine_NarrowingIncrDecr_MaxValue { get; }

    short Table_ShapeLine_NarrowingOverlapWidth_MinValue { get; }

    short Table_ShapeLine_NarrowingOverlapWidth_MaxValue { get; }

    /// <summary>
    /// A separate member from MultiStepNarrowing_Distance further down; the two names differ only
    /// in their suffix and must not be swapped.
    /// </summary>
    short Table_ShapeLine_MultiStepNarrowingDistanceToCenter_MinValue { get; }

    short Table_ShapeLine_MultiStepNarrowingDistanceToCenter_MaxValue { get; }

    short Table_ShapeLine_SpikeVRibWidth_MinValue { get; }

    short Table_ShapeLine_SpikeVRibWidth_MaxValue { get; }

    short Table_ShapeLine_PleatCount_MinValue { get; }

    short Table_ShapeLine_PleatCount_MaxValue { get; }

    short Table_ShapeLine_PleatOverlap_MinValue { get; }

    short Table_ShapeLine_PleatOverlap_MaxValue { get; }

    short Table_ShapeLine_PleatDistance_MinValue { get; }

    short Table_ShapeLine_PleatDistance_MaxValue { get; }

    short Table_ShapeLine_WideningWidth_MinValue { get; }

    short Table_ShapeLine_WideningWidth_MaxValue { get; }

    short Table_ShapeLine_WideningIncrDecr_MinValue { get; }

    short Table_ShapeLine_WideningIncrDecr_MaxValue { get; }

    short Table_ShapeLine_BindOffNarrowingWidth_MinValue { get; }

    short Table_ShapeLine_BindOffNarrowingWidth_MaxValue { get; }

    short Table_ShapeLine_BindOffNarrowingIncrDecr_MinValue { get; }

    short Table_ShapeLine_BindOffNarrowingIncrDecr_MaxValue { get; }

    short Table_ShapeLine_FadeOutWidth_MinValue { get; }

    short Table_ShapeLine_FadeOutWidth_MaxValue { get; }

    short Table_ShapeLine_FadeOutHeight_MinValue { get; }

    short Table_ShapeLine_FadeOutHeight_MaxValue { get; }

    short Table_ShapeLine_FadeOutIncrDecr_MinValue { get; }

    short Table_ShapeLine_FadeOutIncrDecr_MaxValue { get; }

    short Table_ShapeLine_StitchLengthBorderWidth_MinValue { get; }

    short Table_ShapeLine_StitchLengthBorderWidth_MaxValue { get; }

    short Table_ShapeLine_MarksDistanceX_MinValue { get; }

    short Table_ShapeLine_MarksDistanceX_MaxValue { get; }

    short Table_ShapeLine_MarksDistanceY_MinValue { get; }

    short Table_ShapeLine_MarksDistanceY_MaxValue { get; }

    short Table_ShapeLine_MarksWidth_MinValue { get; }

    short Table_ShapeLine_MarksWidth_MaxValue { get; }

    /// <summary>
    /// Narrowing and widening distances each have their own pair, even though both are multi-step
    /// distances.
    /// </summary>
    short Table_ShapeLine_MultiStepNarrowing_Distance_MinValue { get; }

    short Table_ShapeLine_MultiStepNarrowing_Distance_MaxValue { get; }

    short Table_ShapeLine_MultiStepWidening_Distance_MinValue { get; }

    short Table_ShapeLine_MultiStepWidening_Distance_MaxValue { get; }

    /// <summary>
    /// First and last specific rows have separate ranges, so these bounds alone do not ensure that
    /// First is at most Last.
    /// </summary>
    short Table_RangeAttribute_FirstSpecificRow_MinValue { get; }

    short Table_RangeAttribute_FirstSpecificRow_MaxValue { get; }

    short Table_RangeAttribute_LastSpecificRow_MinValue { get; }

    short Table_RangeAttribute_LastSpecificRow_MaxValue { get; }

    /// <summary>
    /// A single signed maximum for the call index, with no matching minimum declared.
    /// </summary>
    short Table_SintralFunctionCall_MaxIndex { get; }

    ushort Table_SintralFunctionCall_Repeat_MaxValue { get; }
    /// <summary>
    /// Repeat bounds are ushort, unlike the short index above, so a repeat can never be negative.
    /// </summary>
    ushort Table_SintralFunctionCall_Repeat_MinValue { get; }

    /// <summary>
    /// Limits how many sub-items one function may hold, not a value range.
    /// </summary>
    short Table_SintralFunction_MaxSubItems { get; }

    /// <summary>
    /// A count of items; the two pairs below bound the needle and row values inside each item.
    /// </summary>
    ushort Table_StitchDensity_MaxItems { get; }

    ushort Table_StitchDensity_Needles_MaxValue { get; }

    ushort Table_StitchDensity_Needles_MinValue { get; }

    ushort Table_StitchDensity_Rows_MaxValue { get; }

    ushort Table_StitchDensity_Rows_MinValue { get; }

    /// <summary>
    /// Each ShapeMeasure bound exists once per linear unit, _cm and _inch; callers must read the
    /// pair that matches the unit of the value being checked, since nothing here converts between
    /// them.
    /// </summary>
    double Table_ShapeMeasure_GroupValue_MaxValue_cm { get; }

    double Table_ShapeMeasure_GroupValue_MinValue_cm { get; }

    double Table_ShapeMeasure_GroupValue_MaxValue_inch { get; }

    double Table_ShapeMeasure_GroupValue_MinValue_inch { get; }

    /// <summary>
    /// Corrections have separate ranges for linear units and for stitch units, and each range again
    /// exists in centimetres and inches.
    /// </summary>
    double Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MaxValue_cm { get; }

    double Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MinValue_cm { get; }

    double Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MaxValue_inch { get; }

    double Table_ShapeMeasure_GroupValue_CorrectionInLinearUnit_MinValue_inch { get; }

    double Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MaxValue_cm { get; }

    double Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MinValue_cm { get; }

    double Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MaxValue_inch { get; }

    double Table_ShapeMeasure_GroupValue_CorrectionInStitchUnit_MinValue_inch { get; }

    /// <summary>
    /// The Difference pairs go back to declaring Min before Max.
    /// </summary>
    double Table_ShapeMeasure_Difference_MinValue_cm { get; }

    double Table_ShapeMeasure_Difference_MaxValue_cm { get; }

    double Table_ShapeMeasure_Difference_MinValue_inch { get; }

    double Table_ShapeMeasure_Difference_MaxValue_inch { get; }

    /// <summary>
    /// Knit-in and knit-out priorities, offsets and counts each have their own signed short pair.
    /// </summary>
    short Table_ColorParameter_PriorityKnitIn_MinValue { get; }

    short Table_ColorParameter_PriorityKnitIn_MaxValue { get; }

    short Table_ColorParameter_KnitInRowOffset_MinValue { get; }

    short Table_ColorParameter_KnitInRowOffset_MaxValue { get; }

    short Table_ColorParameter_KnotColumnOffsetKnitIn_MinValue { get; }

    short Table_ColorParameter_KnotColumnOffsetKnitIn_MaxValue { get; }

    short Table_ColorParameter_KnitOutToPosition_MinValue { get; }

    short Table_ColorParameter_KnitOutToPosition_MaxValue { get; }

    short Table_ColorParameter_RowCountKnitOut_MinValue { get; }

    short Table_ColorParameter_RowCountKnitOut_MaxValue { get; }

    short Table_ColorParameter_PriorityKnitOut_MinValue { get; }

    short Table_ColorParameter_PriorityKnitOut_MaxValue { get; }

    short Table_ColorParameter_KnotColumnOffsetKnitOut_MinValue { get; }

    short Table_ColorParameter_KnotColumnOffsetKnitOut_MaxValue { get; }

    short Table_ColorParameter_KnitOutRowOffset_MinValue { get; }

    short Table_ColorParameter_KnitOutRowOffset_MaxValue { get; }

    short Table_ColorParameter_LeftBorderStep_MinValue { get; }

    short Table_ColorParameter_LeftBorderStep_MaxValue { get; }

    short Table_ColorParameter_RightBorderStep_MinValue { get; }

    short Table_ColorParameter_RightBorderStep_MaxValue { get; }

    short Table_ColorParameter_ClampInXRows_MinValue { get; }

    short Table_ColorParameter_ClampInXRows_MaxValue { get; }

    short Table_ColorParameter_ClampOpenInXRows_MinValue { get; }

    short Table_ColorParameter_ClampOpenInXRows_MaxValue { get; }

    short Table_ColorParameter_SenWPos_MinValue { get; }

    short Table_ColorParameter_SenWPos_MaxValue { get; }

    short Table_ColorParameter_ColumnsCountKnitIn_MinValue { get; }

    short Table_ColorParameter_ColumnsCountKnitIn_MaxValue { get; }

    /// <summary>
    /// The pattern range factor is signed, like the ShapeLine repeat factor, but has its own range.
    /// </summary>
    short Table_PatternRange_Factor_MinValue { get; }

    short Table_PatternRange_Factor_MaxValue { get; }

    /// <summary>
    /// The Cd_ bounds are bytes, so every check distance and offset lies between 0 and 255.
    /// </summary>
    byte Cd_TransferMultiSystem_MaxDistance_MinValue { get; }

    byte Cd_TransferMultiSystem_MaxDistance_MaxValue { get; }

    byte Cd_TransferMultiSystem_DistanceFromRacking_MinValue { get; }

    byte Cd_TransferMultiSystem_DistanceFromRacking_MaxValue { get; }

    byte Cd_TransferSurrounding_MinValue { get; }

    byte Cd_TransferSurrounding_MaxValue { get; }

    byte Cd_CheckAreaYcOffset_MinValue { get; }

    byte Cd_CheckAreaYcOffset_MaxValue { get; }

    /// <summary>
    /// WmP and WmKP bounds are signed shorts and may go negative.
    /// </summary>
    short ConfigurationData_WmP_MinValue { get; }

    short ConfigurationData_WmP_MaxValue { get; }

    short ConfigurationData_WmKP_MinValue { get; }

    short ConfigurationData_WmKP_MaxValue { get; }

    /// <summary>
    /// YdOptPositions is ushort, so its minimum cannot be below 0.
    /// </summary>
    ushort ConfigurationData_YdOptPositions_MinValue { get; }

    ushort ConfigurationData_YdOptPositions_MaxValue { get; }
}
