using System;
using A;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The row data's needle data of the second yarn index, front (YarnIndex2FrontRO): one FKey16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class YarnIndex2FrontNeedleData : NeedleData<FKey16>
    {
        public YarnIndex2FrontNeedleData(int length, FKey16 value, FKey16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public YarnIndex2FrontNeedleData(FKey16[] values, FKey16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static YarnIndex2FrontNeedleData FromBytes(byte[] data, bool compressed, FKey16 emptyValue)
        {
            return new YarnIndex2FrontNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(FKey16);
    }

    /// <summary>
    /// The row data's needle data of the second yarn index, rear (YarnIndex2RearRO): one FKey16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class YarnIndex2RearNeedleData : NeedleData<FKey16>
    {
        public YarnIndex2RearNeedleData(int length, FKey16 value, FKey16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public YarnIndex2RearNeedleData(FKey16[] values, FKey16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static YarnIndex2RearNeedleData FromBytes(byte[] data, bool compressed, FKey16 emptyValue)
        {
            return new YarnIndex2RearNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(FKey16);
    }

    /// <summary>
    /// The row data's needle data of the third yarn index, front (YarnIndex3FrontRO): one Key16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class YarnIndex3FrontNeedleData : NeedleData<Key16>
    {
        public YarnIndex3FrontNeedleData(int length, Key16 value, Key16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public YarnIndex3FrontNeedleData(Key16[] values, Key16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static YarnIndex3FrontNeedleData FromBytes(byte[] data, bool compressed, Key16 emptyValue)
        {
            return new YarnIndex3FrontNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(Key16);
    }

    /// <summary>
    /// The row data's needle data of the third yarn index, rear (YarnIndex3RearRO), racked with the rear bed: one Key16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class YarnIndex3RearNeedleData : NeedleData<Key16>
    {
        public YarnIndex3RearNeedleData(int length, Key16 value, Key16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public YarnIndex3RearNeedleData(Key16[] values, Key16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static YarnIndex3RearNeedleData FromBytes(byte[] data, bool compressed, Key16 emptyValue)
        {
            return new YarnIndex3RearNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(Key16);
    }

    /// <summary>
    /// The row data's needle data of the third yarn index of both sides (YarnIndex3ROF): one Key32 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class YarnIndex3NeedleData : NeedleData<Key32>
    {
        public YarnIndex3NeedleData(int length, Key32 value, Key32 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public YarnIndex3NeedleData(Key32[] values, Key32 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static YarnIndex3NeedleData FromBytes(byte[] data, bool compressed, Key32 emptyValue)
        {
            return new YarnIndex3NeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(Key32);
    }

    /// <summary>
    /// The row data's needle data of the third yarn index, rear, flagged form (YarnIndex3RearROF): one Key16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class YarnIndex3RearFNeedleData : NeedleData<Key16>
    {
        public YarnIndex3RearFNeedleData(int length, Key16 value, Key16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public YarnIndex3RearFNeedleData(Key16[] values, Key16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static YarnIndex3RearFNeedleData FromBytes(byte[] data, bool compressed, Key16 emptyValue)
        {
            return new YarnIndex3RearFNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(Key16);
    }

    /// <summary>
    /// The row data's needle data of the yarn carrier (YarnCarrierRO): one FKey16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class YarnCarrierNeedleData : NeedleData<FKey16>
    {
        public YarnCarrierNeedleData(int length, FKey16 value, FKey16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public YarnCarrierNeedleData(FKey16[] values, FKey16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static YarnCarrierNeedleData FromBytes(byte[] data, bool compressed, FKey16 emptyValue)
        {
            return new YarnCarrierNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(FKey16);
    }

    /// <summary>
    /// The row data's needle data of the action's third yarn index (ActionYarnIndex3ROF): one FKey16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class ActionYarnIndex3NeedleData : NeedleData<FKey16>
    {
        public ActionYarnIndex3NeedleData(int length, FKey16 value, FKey16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public ActionYarnIndex3NeedleData(FKey16[] values, FKey16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static ActionYarnIndex3NeedleData FromBytes(byte[] data, bool compressed, FKey16 emptyValue)
        {
            return new ActionYarnIndex3NeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(FKey16);
    }

    /// <summary>
    /// The row data's needle data of the take-down, front (TakeDownFrontRO): one ushort a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class TakeDownFrontNeedleData : NeedleData<ushort>
    {
        public TakeDownFrontNeedleData(int length, ushort value, ushort emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public TakeDownFrontNeedleData(ushort[] values, ushort emptyValue)
            : base(values, emptyValue)
        {
        }

        public static TakeDownFrontNeedleData FromBytes(byte[] data, bool compressed, ushort emptyValue)
        {
            return new TakeDownFrontNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(ushort);
    }

    /// <summary>
    /// The row data's needle data of the take-down, rear (TakeDownRearRO): one ushort a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class TakeDownRearNeedleData : NeedleData<ushort>
    {
        public TakeDownRearNeedleData(int length, ushort value, ushort emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public TakeDownRearNeedleData(ushort[] values, ushort emptyValue)
            : base(values, emptyValue)
        {
        }

        public static TakeDownRearNeedleData FromBytes(byte[] data, bool compressed, ushort emptyValue)
        {
            return new TakeDownRearNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(ushort);
    }

    /// <summary>
    /// The row data's needle data of the sinker position (SinkerPositionRO): one ushort a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class SinkerPositionNeedleData : NeedleData<ushort>
    {
        public SinkerPositionNeedleData(int length, ushort value, ushort emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public SinkerPositionNeedleData(ushort[] values, ushort emptyValue)
            : base(values, emptyValue)
        {
        }

        public static SinkerPositionNeedleData FromBytes(byte[] data, bool compressed, ushort emptyValue)
        {
            return new SinkerPositionNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(ushort);
    }

    /// <summary>
    /// The row data's needle data of the sinker position at the sinkers (SinkerPositionOrSinkerROF): one ushort a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class SinkerPositionSinkerNeedleData : NeedleData<ushort>
    {
        public SinkerPositionSinkerNeedleData(int length, ushort value, ushort emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public SinkerPositionSinkerNeedleData(ushort[] values, ushort emptyValue)
            : base(values, emptyValue)
        {
        }

        public static SinkerPositionSinkerNeedleData FromBytes(byte[] data, bool compressed, ushort emptyValue)
        {
            return new SinkerPositionSinkerNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(ushort);
    }

    /// <summary>
    /// The row data's needle data of the control flags (ControlFlagsRO): one byte a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class ControlFlagsNeedleData : NeedleData<byte>
    {
        public ControlFlagsNeedleData(int length, byte value, byte emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public ControlFlagsNeedleData(byte[] values, byte emptyValue)
            : base(values, emptyValue)
        {
        }

        public static ControlFlagsNeedleData FromBytes(byte[] data, bool compressed, byte emptyValue)
        {
            return new ControlFlagsNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(byte);
    }

    /// <summary>
    /// The row data's needle data of the action flags (ActionFlagsRO): one byte a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class ActionFlagsNeedleData : NeedleData<byte>
    {
        public ActionFlagsNeedleData(int length, byte value, byte emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public ActionFlagsNeedleData(byte[] values, byte emptyValue)
            : base(values, emptyValue)
        {
        }

        public static ActionFlagsNeedleData FromBytes(byte[] data, bool compressed, byte emptyValue)
        {
            return new ActionFlagsNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(byte);
    }

    /// <summary>
    /// The row data's needle data of the action flags at the sinkers (ActionFlagsOrSinkerROF): one byte a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class ActionFlagsSinkerNeedleData : NeedleData<byte>
    {
        public ActionFlagsSinkerNeedleData(int length, byte value, byte emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public ActionFlagsSinkerNeedleData(byte[] values, byte emptyValue)
            : base(values, emptyValue)
        {
        }

        public static ActionFlagsSinkerNeedleData FromBytes(byte[] data, bool compressed, byte emptyValue)
        {
            return new ActionFlagsSinkerNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(byte);
    }

    /// <summary>
    /// The row data's needle data of the action control flags (ActionControlFlagsRO): one byte a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class ActionControlFlagsNeedleData : NeedleData<byte>
    {
        public ActionControlFlagsNeedleData(int length, byte value, byte emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public ActionControlFlagsNeedleData(byte[] values, byte emptyValue)
            : base(values, emptyValue)
        {
        }

        public static ActionControlFlagsNeedleData FromBytes(byte[] data, bool compressed, byte emptyValue)
        {
            return new ActionControlFlagsNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(byte);
    }

    /// <summary>
    /// The row data's needle data of the fabric control flags (FabricControlFlagsRO): one byte a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class FabricControlFlagsNeedleData : NeedleData<byte>
    {
        public FabricControlFlagsNeedleData(int length, byte value, byte emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public FabricControlFlagsNeedleData(byte[] values, byte emptyValue)
            : base(values, emptyValue)
        {
        }

        public static FabricControlFlagsNeedleData FromBytes(byte[] data, bool compressed, byte emptyValue)
        {
            return new FabricControlFlagsNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(byte);
    }

    /// <summary>
    /// The row data's needle data of the first yarn (colour) index, front, at the sinkers (YarnIndex1FrontOrSinkerROF): one Key16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class ColorIndexFrontSinkerNeedleData : NeedleData<Key16>
    {
        public ColorIndexFrontSinkerNeedleData(int length, Key16 value, Key16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public ColorIndexFrontSinkerNeedleData(Key16[] values, Key16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static ColorIndexFrontSinkerNeedleData FromBytes(byte[] data, bool compressed, Key16 emptyValue)
        {
            return new ColorIndexFrontSinkerNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(Key16);
    }

    /// <summary>
    /// The row data's needle data of the first yarn (colour) index, rear, at the sinkers (YarnIndex1RearOrSinkerROF): one Key16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class ColorIndexRearSinkerNeedleData : NeedleData<Key16>
    {
        public ColorIndexRearSinkerNeedleData(int length, Key16 value, Key16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public ColorIndexRearSinkerNeedleData(Key16[] values, Key16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static ColorIndexRearSinkerNeedleData FromBytes(byte[] data, bool compressed, Key16 emptyValue)
        {
            return new ColorIndexRearSinkerNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(Key16);
    }

    /// <summary>
    /// The row data's needle data of the second yarn index, front, at the sinkers (YarnIndex2FrontOrSinkerROF): one Key16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class YarnIndex2FrontSinkerNeedleData : NeedleData<Key16>
    {
        public YarnIndex2FrontSinkerNeedleData(int length, Key16 value, Key16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public YarnIndex2FrontSinkerNeedleData(Key16[] values, Key16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static YarnIndex2FrontSinkerNeedleData FromBytes(byte[] data, bool compressed, Key16 emptyValue)
        {
            return new YarnIndex2FrontSinkerNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(Key16);
    }

    /// <summary>
    /// The row data's needle data of the second yarn index, rear, at the sinkers (YarnIndex2RearOrSinkerROF): one Key16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class YarnIndex2RearSinkerNeedleData : NeedleData<Key16>
    {
        public YarnIndex2RearSinkerNeedleData(int length, Key16 value, Key16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public YarnIndex2RearSinkerNeedleData(Key16[] values, Key16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static YarnIndex2RearSinkerNeedleData FromBytes(byte[] data, bool compressed, Key16 emptyValue)
        {
            return new YarnIndex2RearSinkerNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(Key16);
    }

    /// <summary>
    /// The row data's needle data of the auxiliary needle detail (AuxNeedleDetailRO): one Key16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class AuxNeedleDetailNeedleData : NeedleData<Key16>
    {
        public AuxNeedleDetailNeedleData(int length, Key16 value, Key16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public AuxNeedleDetailNeedleData(Key16[] values, Key16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static AuxNeedleDetailNeedleData FromBytes(byte[] data, bool compressed, Key16 emptyValue)
        {
            return new AuxNeedleDetailNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(Key16);
    }

    /// <summary>
    /// The row data's needle data of the auxiliary needle detail at the sinkers (AuxNeedleDetailOrSinkerROF): one Key16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class AuxNeedleDetailSinkerNeedleData : NeedleData<Key16>
    {
        public AuxNeedleDetailSinkerNeedleData(int length, Key16 value, Key16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public AuxNeedleDetailSinkerNeedleData(Key16[] values, Key16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static AuxNeedleDetailSinkerNeedleData FromBytes(byte[] data, bool compressed, Key16 emptyValue)
        {
            return new AuxNeedleDetailSinkerNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(Key16);
    }

    /// <summary>
    /// The row data's needle data of the needle action detail (NeedleActionDetailRO): one Key16 a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class NeedleActionDetailNeedleData : NeedleData<Key16>
    {
        public NeedleActionDetailNeedleData(int length, Key16 value, Key16 emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public NeedleActionDetailNeedleData(Key16[] values, Key16 emptyValue)
            : base(values, emptyValue)
        {
        }

        public static NeedleActionDetailNeedleData FromBytes(byte[] data, bool compressed, Key16 emptyValue)
        {
            return new NeedleActionDetailNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(Key16);
    }

    /// <summary>
    /// The row data's needle data of the racking mark (RackingMarkRO), racked with the rear bed: one byte a needle, read from and written to the
    /// row's node as the other kinds (for RowData).
    /// </summary>
    internal sealed class RackingMarkNeedleData : NeedleData<byte>
    {
        public RackingMarkNeedleData(int length, byte value, byte emptyValue)
            : base(length, value, emptyValue)
        {
        }

        public RackingMarkNeedleData(byte[] values, byte emptyValue)
            : base(values, emptyValue)
        {
        }

        public static RackingMarkNeedleData FromBytes(byte[] data, bool compressed, byte emptyValue)
        {
            return new RackingMarkNeedleData(ZA(data, compressed), emptyValue);
        }

        public override Type DataType => typeof(byte);
    }

    /// <summary>
    /// The row signs (RowSignsRO): a symbol a needle, derived from the needle actions where the row
    /// holds no symbol, with one more entry at each end; RowData fills its buffer in place.
    /// </summary>
    internal sealed class RowSignsNeedleData : NeedleData<SymbolId>
    {
        public RowSignsNeedleData(SymbolId[] buffer)
            : base(buffer, SymbolId.Empty)
        {
        }

        /// <summary>
        /// The live buffer the signs are written to.
        /// </summary>
        public SymbolId[] Buffer
        {
            get
            {
                SymbolId[] buffer;
                TryGetInternalBuffer(out buffer);
                return buffer;
            }
        }

        public override Type DataType => typeof(SymbolId);
    }
}
