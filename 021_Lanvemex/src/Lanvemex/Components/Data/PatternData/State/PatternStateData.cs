/*
 * Gives row data its per-kind defaults from one pattern state. For the kinds the state's default
 * needle data holds, the getters read through to it on every access, so they always show its
 * current values. The other kinds keep their default and empty values in settable properties on
 * this object. These start at their type's default until someone assigns them, and are never
 * copied from the state. GetDefaultNeedleData combines both sides: it builds a new needle data of
 * the state's width from the local values, or hands the kind to the state.
 */
using System;
using A;
using VisionApp.UserLibraries;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The pattern state data that the row data (RowData) takes its defaults from: a default and an
    /// empty value a needle data kind, and the default needle data of a kind. Over the state's own
    /// default needle data (IStateDataBase.DefaultNeedleData), which holds the state's kinds; the row
    /// data's own kinds, which the state's defaults don't hold, start at their type's default value
    /// and keep the value set.
    /// </summary>
    internal sealed class PatternStateData
    {
        /// <summary>
        /// Set once by the constructor and read on every access, so any change in the state shows
        /// up at once.
        /// </summary>
        private readonly IStateDataBase m_state;

        public PatternStateData(IStateDataBase state)
        {
            // The constructor doesn't check its argument. Built directly with a null state, or
            // with a state whose DefaultNeedleData is null, the read-through getters and
            // GetDefaultNeedleData throw NullReferenceException on first use. Of avoids this.
            m_state = state;
        }

        /// <summary>
        /// The pattern state data of the state, or null without a state or default needle data.
        /// </summary>
        public static PatternStateData Of(IStateDataBase state)
        {
            // The null check short-circuits, so DefaultNeedleData is only read when state isn't
            // null. Both cases return null, so callers have to test the result before using it.
            return state != null && state.DefaultNeedleData != null ? new PatternStateData(state) : null;
        }

        public SymbolId DefaultSymbolId => m_state.DefaultNeedleData.DefaultSymbolIdValue;
        public SymbolId EmptySymbolId => m_state.DefaultNeedleData.EmptySymbolIdValue;
        public Key16 DefaultColorIndexFront => m_state.DefaultNeedleData.DefaultColorIndexFrontValue;
        public Key16 EmptyColorIndexFront => m_state.DefaultNeedleData.EmptyColorIndexFrontValue;
        public Key16 DefaultColorIndexRear => m_state.DefaultNeedleData.DefaultColorIndexRearValue;
        public Key16 EmptyColorIndexRear => m_state.DefaultNeedleData.EmptyColorIndexRearValue;
        public NeedleActionId DefaultNeedleActionFront => m_state.DefaultNeedleData.DefaultNeedleActionFrontValue;
        public NeedleActionId EmptyNeedleActionFront => m_state.DefaultNeedleData.EmptyNeedleActionFrontValue;
        public NeedleActionId DefaultNeedleActionRear => m_state.DefaultNeedleData.DefaultNeedleActionRearValue;
        public NeedleActionId EmptyNeedleActionRear => m_state.DefaultNeedleData.EmptyNeedleActionRearValue;
        public NeedleAllocationId DefaultNeedleAllocation => m_state.DefaultNeedleData.DefaultNeedleAllocationValue;
        public NeedleAllocationId EmptyNeedleAllocation => m_state.DefaultNeedleData.EmptyNeedleAllocationValue;
        /// <summary>
        /// Only the front value of the second stitch length is exposed. No property here reads a
        /// rear stitch length.
        /// </summary>
        public StitchLengthSecondKind DefaultStitchLength => m_state.DefaultNeedleData.DefaultStitchLengthSecondFrontValue;
        public StitchLengthSecondKind EmptyStitchLength => m_state.DefaultNeedleData.EmptyStitchLengthSecondFrontValue;
        public ShapeFlags DefaultShapeFlags => m_state.DefaultNeedleData.DefaultShapeFlagsValue;
        public ShapeFlags EmptyShapeFlags => m_state.DefaultNeedleData.EmptyShapeFlagsValue;
        /// <summary>
        /// The OrSinker flags are read from the state's L1 values, not from a separately named
        /// sinker value.
        /// </summary>
        public ShapeFlags DefaultShapeFlagsOrSinker => m_state.DefaultNeedleData.DefaultShapeFlagsL1Value;
        public ShapeFlags EmptyShapeFlagsOrSinker => m_state.DefaultNeedleData.EmptyShapeFlagsL1Value;
        public ExpandFlags DefaultExpandFlags => m_state.DefaultNeedleData.DefaultExpandFlagValue;
        public ExpandFlags EmptyExpandFlags => m_state.DefaultNeedleData.EmptyExpandFlagValue;
        public NeedleTransparency DefaultNeedleTransparency => m_state.DefaultNeedleData.DefaultTransparencyValue;
        public NeedleTransparency EmptyNeedleTransparency => m_state.DefaultNeedleData.EmptyTransparencyValue;
        public NeedleRangeMark DefaultNeedleRangeMark => m_state.DefaultNeedleData.DefaultRangeMarkValue;
        public NeedleRangeMark EmptyNeedleRangeMark => m_state.DefaultNeedleData.EmptyRangeMarkValue;

        /// <summary>
        /// Nothing in this class ever assigns these properties. Each one stays at default(T), which
        /// is 0 for the ushort and byte ones, until a caller sets it, and that value is what
        /// GetDefaultNeedleData passes on.
        /// </summary>
        public FKey16 DefaultYarnIndex2Front { get; set; }
        public FKey16 EmptyYarnIndex2Front { get; set; }
        public FKey16 DefaultYarnIndex2Rear { get; set; }
        public FKey16 EmptyYarnIndex2Rear { get; set; }
        public Key16 DefaultYarnIndex3Front { get; set; }
        public Key16 EmptyYarnIndex3Front { get; set; }
        public Key16 DefaultYarnIndex3Rear { get; set; }
        public Key16 EmptyYarnIndex3Rear { get; set; }
        public Key32 DefaultYarnIndex3 { get; set; }
        public Key32 EmptyYarnIndex3 { get; set; }
        public Key16 DefaultYarnIndex3RearF { get; set; }
        public Key16 EmptyYarnIndex3RearF { get; set; }
        public FKey16 DefaultYarnCarrier { get; set; }
        public FKey16 EmptyYarnCarrier { get; set; }
        public FKey16 DefaultActionYarnIndex3 { get; set; }
        public FKey16 EmptyActionYarnIndex3 { get; set; }
        public ushort DefaultTakeDownFront { get; set; }
        public ushort EmptyTakeDownFront { get; set; }
        public ushort DefaultTakeDownRear { get; set; }
        public ushort EmptyTakeDownRear { get; set; }
        public ushort DefaultSinkerPosition { get; set; }
        public ushort EmptySinkerPosition { get; set; }
        public ushort DefaultSinkerPositionOrSinker { get; set; }
        public ushort EmptySinkerPositionOrSinker { get; set; }
        public byte DefaultControlFlags { get; set; }
        public byte EmptyControlFlags { get; set; }
        public byte DefaultActionFlags { get; set; }
        public byte EmptyActionFlags { get; set; }
        public byte DefaultActionFlagsOrSinker { get; set; }
        public byte EmptyActionFlagsOrSinker { get; set; }
        public byte DefaultActionControlFlags { get; set; }
        public byte EmptyActionControlFlags { get; set; }
        public byte DefaultFabricControlFlags { get; set; }
        public byte EmptyFabricControlFlags { get; set; }
        /// <summary>
        /// The state's default needle data has color index values of its own, but these sinker
        /// variants are kept separately here. Changing the state's front or rear color index
        /// doesn't affect them.
        /// </summary>
        public Key16 DefaultColorIndexFrontOrSinker { get; set; }
        public Key16 EmptyColorIndexFrontOrSinker { get; set; }
        public Key16 DefaultColorIndexRearOrSinker { get; set; }
        public Key16 EmptyColorIndexRearOrSinker { get; set; }
        public Key16 DefaultYarnIndex2FrontOrSinker { get; set; }
        public Key16 EmptyYarnIndex2FrontOrSinker { get; set; }
        public Key16 DefaultYarnIndex2RearOrSinker { get; set; }
        public Key16 EmptyYarnIndex2RearOrSinker { get; set; }
        public Key16 DefaultAuxNeedleDetail { get; set; }
        public Key16 EmptyAuxNeedleDetail { get; set; }
        public Key16 DefaultAuxNeedleDetailOrSinker { get; set; }
        public Key16 EmptyAuxNeedleDetailOrSinker { get; set; }
        public Key16 DefaultNeedleActionDetail { get; set; }
        public Key16 EmptyNeedleActionDetail { get; set; }
        public byte DefaultRackingMark { get; set; }
        public byte EmptyRackingMark { get; set; }

        /// <summary>
        /// The default needle data of the kind: the state's own for the kinds it holds, else a row of
        /// the state's width filled with the kind's default value.
        /// </summary>
        public NeedleDataBase GetDefaultNeedleData(NeedleDataKind kind)
        {
            // The width is read from the state on every call, so a change in the needle count
            // applies to the next needle data built. For example, with 200 needles and
            // TakeDownFrontRO, the result is new TakeDownFrontNeedleData(200,
            // DefaultTakeDownFront, EmptyTakeDownFront).
            int width = m_state.NrOfNeedles;
            // Each local case builds a new object on every call, so callers never share an
            // instance between them, and changing a returned object doesn't touch this state data.
            switch (kind)
            {
                case NeedleDataKind.YarnIndex2FrontRO:
                    return new YarnIndex2FrontNeedleData(width, DefaultYarnIndex2Front, EmptyYarnIndex2Front);
                case NeedleDataKind.YarnIndex2RearRO:
                    return new YarnIndex2RearNeedleData(width, DefaultYarnIndex2Rear, EmptyYarnIndex2Rear);
                case NeedleDataKind.YarnIndex3FrontRO:
                    return new YarnIndex3FrontNeedleData(width, DefaultYarnIndex3Front, EmptyYarnIndex3Front);
                case NeedleDataKind.YarnIndex3RearRO:
                    return new YarnIndex3RearNeedleData(width, DefaultYarnIndex3Rear, EmptyYarnIndex3Rear);
                case NeedleDataKind.YarnIndex3ROF:
                    return new YarnIndex3NeedleData(width, DefaultYarnIndex3, EmptyYarnIndex3);
                case NeedleDataKind.YarnIndex3RearROF:
                    return new YarnIndex3RearFNeedleData(width, DefaultYarnIndex3RearF, EmptyYarnIndex3RearF);
                case NeedleDataKind.YarnCarrierRO:
                    return new YarnCarrierNeedleData(width, DefaultYarnCarrier, EmptyYarnCarrier);
                case NeedleDataKind.ActionYarnIndex3ROF:
                    return new ActionYarnIndex3NeedleData(width, DefaultActionYarnIndex3, EmptyActionYarnIndex3);
                case NeedleDataKind.TakeDownFrontRO:
                    return new TakeDownFrontNeedleData(width, DefaultTakeDownFront, EmptyTakeDownFront);
                case NeedleDataKind.TakeDownRearRO:
                    return new TakeDownRearNeedleData(width, DefaultTakeDownRear, EmptyTakeDownRear);
                case NeedleDataKind.SinkerPositionRO:
                    return new SinkerPositionNeedleData(width, DefaultSinkerPosition, EmptySinkerPosition);
                case NeedleDataKind.SinkerPositionOrSinkerROF:
                    return new SinkerPositionSinkerNeedleData(width, DefaultSinkerPositionOrSinker, EmptySinkerPositionOrSinker);
                case NeedleDataKind.ControlFlagsRO:
                    return new ControlFlagsNeedleData(width, DefaultControlFlags, EmptyControlFlags);
                case NeedleDataKind.ActionFlagsRO:
                    return new ActionFlagsNeedleData(width, DefaultActionFlags, EmptyActionFlags);
                case NeedleDataKind.ActionFlagsOrSinkerROF:
                    return new ActionFlagsSinkerNeedleData(width, DefaultActionFlagsOrSinker, EmptyActionFlagsOrSinker);
                case NeedleDataKind.ActionControlFlagsRO:
                    return new ActionControlFlagsNeedleData(width, DefaultActionControlFlags, EmptyActionControlFlags);
                case NeedleDataKind.FabricControlFlagsRO:
                    return new FabricControlFlagsNeedleData(width, DefaultFabricControlFlags, EmptyFabricControlFlags);
                // The two YarnIndex1 sinker kinds are built from the ColorIndex sinker properties,
                // so those are the properties to set for these kinds.
                case NeedleDataKind.YarnIndex1FrontOrSinkerROF:
                    return new ColorIndexFrontSinkerNeedleData(width, DefaultColorIndexFrontOrSinker, EmptyColorIndexFrontOrSinker);
                case NeedleDataKind.YarnIndex1RearOrSinkerROF:
                    return new ColorIndexRearSinkerNeedleData(width, DefaultColorIndexRearOrSinker, EmptyColorIndexRearOrSinker);
                case NeedleDataKind.YarnIndex2FrontOrSinkerROF:
                    return new YarnIndex2FrontSinkerNeedleData(width, DefaultYarnIndex2FrontOrSinker, EmptyYarnIndex2FrontOrSinker);
                case NeedleDataKind.YarnIndex2RearOrSinkerROF:
                    return new YarnIndex2RearSinkerNeedleData(width, DefaultYarnIndex2RearOrSinker, EmptyYarnIndex2RearOrSinker);
                case NeedleDataKind.AuxNeedleDetailRO:
                    return new AuxNeedleDetailNeedleData(width, DefaultAuxNeedleDetail, EmptyAuxNeedleDetail);
                case NeedleDataKind.AuxNeedleDetailOrSinkerROF:
                    return new AuxNeedleDetailSinkerNeedleData(width, DefaultAuxNeedleDetailOrSinker, EmptyAuxNeedleDetailOrSinker);
                case NeedleDataKind.NeedleActionDetailRO:
                    return new NeedleActionDetailNeedleData(width, DefaultNeedleActionDetail, EmptyNeedleActionDetail);
                case NeedleDataKind.RackingMarkRO:
                    return new RackingMarkNeedleData(width, DefaultRackingMark, EmptyRackingMark);
                default:
                    // The result is cast to NeedleDataBase. If Get returns an object of another
                    // type the cast throws InvalidCastException, while a null result comes back as
                    // null.
                    return (NeedleDataBase)m_state.DefaultNeedleData.Get(kind);
            }
        }
    }
}
