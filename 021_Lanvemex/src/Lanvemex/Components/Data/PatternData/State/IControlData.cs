/*
 * Declares the control-data vocabulary of a pattern row's state: the nested enums of the static
 * partial class IControlDataEnums, and, for most kinds, a pair of interfaces. A read-only
 * interface derives from IControlDataBase and exposes getters only. Through GetWriteable it hands
 * out its writable counterpart, which derives from IControlDataBaseRw and adds setters or, for key
 * lists, Add, Remove, Clear and Count. Apart from IControlDataRegionInfoRw, the writable
 * interfaces carry fixed Guid attributes, and the read-only ones carry none. Most enums are
 * byte-backed, so each value fits in one byte and its number comes from member order or an
 * explicit assignment.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace Lanvemex.Components.Data.PatternData.State
{
    #region knitting direction

    public static partial class IControlDataEnums
    {
        /// <summary>
        /// Values follow member order, so LeftToRight (0) is the default. Inserting a
        /// member in the middle renumbers all the members after it.
        /// </summary>
        [M1PlusRelevant]
        public enum CarriageDirection : byte
        {
            LeftToRight,
            RightToLeft,
            /// <summary>
            /// Counting by member order gives LeftToRightYCA 2, OppositeDirectionYCA 4,
            /// VerticalLowerPosYCA 7, FF 8, RF 9, Undefined 10 and Plain 11.
            /// </summary>
            LeftToRightYCA,
            RightToLeftYCA,
            OppositeDirectionYCA,
            VerticalKnittingPosYCA,
            VerticalUpperPosYCA,
            VerticalLowerPosYCA,
            /// <summary>
            /// Undefined here is 10, not 0, so default(CarriageDirection) and a zero byte both read
            /// back as LeftToRight. Code testing for "no direction read yet" must compare against
            /// Undefined explicitly rather than rely on the default.
            /// </summary>
            FF,
            RF,
            // The carriage directions of the Sintral check import (SintralCheckImport): none read yet,
            // and the plain floating pattern type.
            Undefined,
            Plain
        };

        // Nur für Visualisierung
        public enum CarriageDirectionsWithYc : byte
        {
            /// <summary>
            /// Its values 0 and 1 match LeftToRight and RightToLeft of CarriageDirection
            /// numerically, but the two enums are distinct types, and moving between them needs an
            /// explicit cast.
            /// </summary>
            ToRightWithYc, // Von links nach rechts mit y-ca unten
            ToLeftWithYc, // Von rechts nach links mit y-ca unten
        };
    }

    #endregion

    #region Needle bed

    public static partial class IControlDataEnums
    {
        /// <summary>
        /// Undefined is 0 and therefore the default of a fresh field; FrontTuck and BackTuck follow
        /// by order as 5 and 6.
        /// </summary>
        public enum NeedleBed : byte
        {
            Undefined,
            Front,
            Back,
            AuxFront,
            AuxBack,
            // The tuck cam positions of the front and back beds that a cam function set (CamFunction) is given for.
            FrontTuck,
            BackTuck
        };
    }

    #endregion

    #region Wait System

    public static partial class IControlDataEnums
    {
        /// <summary>
        /// Values 7 to 99 carry no member. Casting such a byte to KnittingSystem still succeeds
        /// without error, but it matches no name, and Enum.IsDefined returns false for it.
        /// </summary>
        public enum KnittingSystem : byte
        {
            None = 0,

            // The 6 systems to knit in the sequence of 4, 3, 2, 1, 5, 6
            // On the DALRANIX Multi Yarn Carrier the yarn systems are 0, 5, 4, 3, 2, 1. 
            // 0 is the yarn release system
            S1 = 1,
            S2 = 2,
            S3 = 3,
            S4 = 4,
            S5 = 5,
            S6 = 6,

            /// <summary>
            /// The carrier and special codes start at 100, which keeps them outside the 1..6 span
            /// that RealKnittingSystemRange marks for S1 to S6.
            /// </summary>
            YCAWithoutOverrunPath = 100,
            YCAWithOverrunPath    = 101,

            S0 = 102, // Carrier at waiting position for unthreading yarn. 
            // The standard pattern change, counted as system 1 by a row's system number (RowDataExtensions).
            StandardPatternChange = 103,
            // The knitting system codes ("kss") of a Sintral check file (SintralCheckImport), outside 1..6.
            RyskN1 = 104,
            RyskRx = 105,
            Kx4Rx = 106,
            Krx4 = 107,
            RyskRd2 = 108,
            Krd2 = 109,
            Ryskr = 110,
        }

        /// <summary>
        /// Holds only the inclusive bounds of S1..S6, not a list of systems. A test such as (byte)s
        /// &gt;= (byte)FirstSystem &amp;&amp; (byte)s &lt;= (byte)LastSystem admits S3 (3) but
        /// rejects None (0) and every code from 100 up, for example Ryskr (110).
        /// </summary>
        public enum RealKnittingSystemRange : byte
        {
            FirstSystem = 1,
            LastSystem = 6,
        }
    }

    #endregion

    #region Yarn carrier control

    public static partial class IControlDataEnums // make it extendible 
    {
        /// <summary>
        /// Index is 0 and so the default. By order, Off is 2, Tubular 3 and Rim 4.
        /// </summary>
        public enum TakeDownMain : byte
        {
            Index,
            W0,
            Off,
            // The main take-down types the table to control data conversion names: a tubular one keeps its table key as its value, a rim one refers to its table item.
            Tubular,
            Rim
        };

        /// <summary>
        /// Undefined is 0 and the default; Before, added last, is 3.
        /// </summary>
        public enum YCBorderPos : byte
        {
            Undefined,
            SenPos,
            WPos,
            // The border position the Y-C preset starts with, before the border by a needle offset.
            Before
        };

        /// <summary>
        /// Undefined is 0 and so the default, ahead of LeftAndRight (1) and Not (2).
        /// </summary>
        public enum YCSwing : byte
        {
            Undefined,
            LeftAndRight,
            Not,
        };

        /// <summary>
        /// The named bits are distinct powers of two, so entry kinds combine with |. For example,
        /// NoMoveYc | TransferFloatingYcBack gives 0x11, and HasFlag reports both.
        /// </summary>
        [Flags]
        public enum CheckAreaYcOffsetKind : byte {
            NoMoveYc                = 0x01,
            KnitOverFloatYcOffset   = 0x02,
            KnitOverYcBack          = 0x04,
            TransferFloatingYcOffset = 0x08,
            TransferFloatingYcBack   = 0x10,
            // The entry kinds of A's ControlDataCheckAreaYcOffset: an unknown entry (no bit) and
            // the plus and minus offset entries.
            Unknown                  = 0x00,
            /// <summary>
            /// Unknown is 0, so Enum.HasFlag(Unknown) is true for every value, and v &amp; Unknown
            /// is always 0; only v == Unknown identifies it. Plus (0x20) and Minus (0x40) are
            /// separate bits, so a single value can hold both of them together with lower bits.
            /// </summary>
            Plus                     = 0x20,
            Minus                    = 0x40,
        }

        /// <summary>
        /// Off is 0 and the default. Standard is 1 and SecureYarnInsert 2.
        /// </summary>
        public enum YcCombine : byte
        {
            Off,
            Standard,         // xxxxxxxxxxxx xx 0   yarn1 in needle, yarn2 will be carryed 
            SecureYarnInsert, // xxx 1xx 0xx 0xx 0   yarn1 in front, yarn2 gets the needle 
        };
    }

    #endregion

    #region Clamp

    public static partial class IControlDataEnums
    {
        /// <summary>
        /// The numbers are assigned explicitly and skip 2. A stored 2 still casts into Clamp
        /// without error but matches no member, so a switch over the names falls to its default
        /// branch.
        /// </summary>
        public enum Clamp : byte
        {
            Undefined = 0,
            Clamp = 1,
            DontClamp = 3,
            ClampOnPatternEnd = 4,
            ClampOnStartEnd = 5,
            ClampAfterDesignRows = 6,
            ClampAfterTechnicRows = 7,
            ClampOpenAfterRows = 8,
            ClampOpen = 9,
            ClampDoNotOpen = 10,
            // The two actions of the Y-C preset that take a row offset.
            Down = 11,
            Pick = 12,
        };
    }

    #endregion

    #region Wait System

    /// <summary>
    /// The read-only view. KnittingSystemInstruction has only a getter here, so in this pair a
    /// change must go through the object GetWriteable returns.
    /// </summary>
    public interface IControlDataKnittingSystem : IControlDataBase
    {
        IControlDataEnums.KnittingSystem KnittingSystemInstruction { get; }
        IControlDataKnittingSystemRw GetWriteable();
    }

    /// <summary>
    /// GuidAttribute fixes the value Type.GUID reports for this interface. Editing the literal
    /// changes that identity.
    /// </summary>
    [Guid("0AFCD796-5DCB-40C8-BF5C-CCAA1F1609B8")]
    public interface IControlDataKnittingSystemRw : IControlDataBaseRw
    {
        IControlDataEnums.KnittingSystem KnittingSystemInstruction { get; set; }
    }
    #endregion

    #region Stop

    public static partial class IControlDataEnums
    {
        /// <summary>
        /// Declares no underlying type, so it is int-backed, unlike the byte enums around it. End
        /// is 0 and therefore the default.
        /// </summary>
        public enum Stroke
        {
            End,
            Start
        }
    }
    /// <summary>
    /// Its writable side sets StrokeInstruction, and GetWriteable returns that side.
    /// </summary>
    public interface IControlDataStroke : IControlDataBase
    {
        IControlDataEnums.Stroke StrokeInstruction { get; }
        IControlDataStrokeRw GetWriteable();
    }

    // STOP_STROKE/STROKE Store/Read function 
    [Guid("880F8CB2-A6AF-4E56-852E-C144939E1D2A")]
    public interface IControlDataStrokeRw : IControlDataBaseRw
    {
        IControlDataEnums.Stroke StrokeInstruction { get; set; }
    }

    // STROKE_NUMBER Store/Read function 
    [Guid("D6AAC3D5-5778-4A24-BE02-5C94ECEBF9B2")]
    public interface IControlDataStrokeNumberRw : IControlDataBaseRw
    {
        // only for open stop (not for AAZ)
        ushort Number { get; set; }
    }
    /// <summary>
    /// Number is a ushort, so it holds 0 to 65535. Writing a larger count through an unchecked cast
    /// wraps, for example 65536 becomes 0.
    /// </summary>
    public interface IControlDataStrokeNumber : IControlDataBase
    {
        // only for open stop (not for AAZ)
        ushort Number { get; }
        IControlDataStrokeNumberRw GetWriteable();
    }

    #endregion

    #region MA

    public static partial class IControlDataEnums
    {
        /// <summary>
        /// MA is 0 and the default; the three narrowing variants follow by order as 1, 2 and 3.
        /// </summary>
        public enum MA : byte
        {
            MA = 0,                  // MAs in lower layer and D-Row 
            NarrowBeforeTransfer,    // MA, Transfer via open MAs 
            NarrowWithTransfer,      // Transfer via not narrowed MAs, narrow selected MA in another needle system 
            NarrowAfterTransfer      // Transfer via not narrowed MAs, D-Row, narrow selected MA in the same needle system 
        };
    }

    [Guid("C61AAFB1-D0DB-4B82-B1D0-ABDDD092A081")]
    public interface IControlDataMaRw : IControlDataBaseRw
    {
        IControlDataEnums.MA  MaInstruction { get; set; }
        /// <summary>
        /// Key is typed FKey16, whereas most keyed kinds in this file use Key16. The two are not
        /// interchangeable without conversion.
        /// </summary>
        FKey16                Key           { get; set; }
    }

    public interface IControlDataMa : IControlDataBase
    {
        IControlDataEnums.MA  MaInstruction { get; }
        FKey16                Key           { get; }
        IControlDataMaRw GetWriteable();
    }

    #endregion

    #region TransferCastingOffCombine

    public static partial class IControlDataEnums
    {
        /// <summary>
        /// Off is 0 and the default, On is 1.
        /// </summary>
        public enum TransferCastingOffCombine : byte
        {
            Off,
            On
        };
    }

    [Guid("09C286B3-AA7B-4016-9C99-EDE94467B9AC")]
    public partial interface IControlDataTransferCastingOffCombineRw : IControlDataBaseRw
    {
    }

    public partial interface IControlDataTransferCastingOffCombine : IControlDataBase
    {
    }

    #endregion

    #region KwLayer

    public static partial class IControlDataEnums
    {
        /// <summary>
        /// L0L1 equals L0 | L1 (0x01 | 0x02 = 0x03). The side bits 0x04 and 0x08 combine with the
        /// layer bits, for example L1 | Front = 0x06. Undefined is 0, so HasFlag(Undefined) is
        /// always true and says nothing.
        /// </summary>
        [Flags]
        public enum KwLayer : byte
        {
            Undefined = 0x00,
            L0        = 0x01,
            L1        = 0x02,
            L0L1      = 0x03,
            Front     = 0x04,
            Rear      = 0x08,
        }
    }

    [Guid("25B19246-71C0-4C16-8F9E-3496DFC01B2C")]
    public interface IControlDataKwLayerRw : IControlDataBaseRw
    {
        /// <summary>
        /// A single property carries the combined flags, so clearing one bit means reading, masking
        /// and writing back the whole value.
        /// </summary>
        IControlDataEnums.KwLayer KwLayer { get; set; }
    }

    public interface IControlDataKwLayer : IControlDataBase
    {
        IControlDataEnums.KwLayer KwLayer { get; }
        IControlDataKwLayerRw GetWriteable();
    }

    #endregion

    #region TransferSeparateKw

    public static partial class IControlDataEnums
    {
        /// <summary>
        /// Off is 0 and the default; LayerOpen is 1 and LayerCovered 2.
        /// </summary>
        public enum TransferSeparateKw : byte
        {
            Off,
            LayerOpen,
            LayerCovered
        };
    }

    [Guid("5550376C-EFBF-4DAC-A36B-2540AC2B2B30")]
    public partial interface IControlDataTransferSeparateKwRw : IControlDataBaseRw
    {
    }

    public partial interface IControlDataTransferSeparateKw : IControlDataBase
    {
    }

    #endregion

    #region RowNumber

    [Guid("2A4C970B-54B1-4202-A7F5-852C1828FC00")]
    public interface IControlDataRowNumberRw : IControlDataBaseRw
    {
        /// <summary>
        /// Number and IsSelected are separate properties; the interface ties neither to the other.
        /// </summary>
        int  Number     { get; set; }
        bool IsSelected { get; set; }
    }

    public interface IControlDataRowNumber : IControlDataBase
    {
        int  Number     { get; }
        bool IsSelected { get; }
        IControlDataRowNumberRw GetWriteable();
    }

    #endregion

    #region RowNumberVisual

    [Guid("4DF0517D-19CA-425D-A919-A6C0E56596D7")]
    public interface IControlDataRowNumberVisualRw : IControlDataBaseRw
    {
        /// <summary>
        /// Number is an int, so negative values are representable; the interface sets no range.
        /// </summary>
        int Number { get; set; }
        bool IsDesignRow { get; set; }
        /// <summary>
        /// Whether the state's renumbering recounts this row's number; kept as set.
        /// </summary>
        bool Recalculate { get; set; }
    }

    public interface IControlDataRowNumberVisual : IControlDataBase
    {
        int Number { get; }
        bool IsDesignRow { get; }
        IControlDataRowNumberVisualRw GetWriteable();
    }

    #endregion

    #region SintralRowNo

    [Guid("E6D5C625-8016-4272-BF12-C291A4758A26")]
    public interface IControlDataSintralRowNoRw : IControlDataBaseRw
    {
        /// <summary>
        /// A plain int row number; no range is imposed at interface level.
        /// </summary>
        int Number { get; set; }
    }

    public interface IControlDataSintralRowNo : IControlDataBase
    {
        int Number { get; }
        IControlDataSintralRowNoRw GetWriteable();
    }

    #endregion

    #region SintralFunction

    [Guid("5F51AEB9-E256-4F91-A7DA-FECCA6BF3F75")]
    public interface IControlDataSintralFunctionRw : IControlDataBaseRw
    {
        /// <summary>
        /// The whole function is carried as one Key16 value.
        /// </summary>
        Key16 Key { get; set; }
    }

    public interface IControlDataSintralFunction : IControlDataBase
    {
        Key16 Key { get; }
        IControlDataSintralFunctionRw GetWriteable();
    }

    #endregion

    #region ReclaimingFront

    [Guid("FBD7A0B7-3B1F-48E6-9300-EA413D6A8BF7")]
    public partial interface IControlDataReclaimingFrontRw : IControlDataBaseRw
    {
        Key16 Key { get; set; }
    }

    public partial interface IControlDataReclaimingFront : IControlDataBase
    {
        Key16 Key { get; }
    }

    #endregion

    #region ReclaimingRear

    [Guid("E237C067-0EAB-4DF8-B829-B6E9C07B80E2")]
    public interface IControlDataReclaimingRearRw : IControlDataBaseRw
    {
        /// <summary>
        /// Same shape as the front reclaiming pair, with a single Key16 property.
        /// </summary>
        Key16 Key { get; set; }
    }

    public interface IControlDataReclaimingRear : IControlDataBase
    {
        Key16 Key { get; }
        IControlDataReclaimingRearRw GetWriteable();
    }

    #endregion

    #region StitchLengthFront

    [Guid("F5BE8DBA-F256-47CD-A5C5-2E4D66AFE4B5")]
    public interface IControlDataStitchLengthFrontRw : IControlDataBaseRw
    {
        /// <summary>
        /// The front and rear stitch length pairs have identical members; only their interface
        /// types tell the two beds apart.
        /// </summary>
        Key16 Key { get; set; }
    }

    public interface IControlDataStitchLengthFront : IControlDataBase
    {
        Key16 Key { get; }
        IControlDataStitchLengthFrontRw GetWriteable();
    }

    #endregion

    #region StitchLengthRear

    [Guid("6106F9FC-FB8F-4000-9ACF-72DF3C272292")]
    public interface IControlDataStitchLengthRearRw : IControlDataBaseRw
    {
        Key16 Key { get; set; }
    }

    public interface IControlDataStitchLengthRear : IControlDataBase
    {
        Key16 Key { get; }
        IControlDataStitchLengthRearRw GetWriteable();
    }

    #endregion

    #region StitchLengthSecondFront

    /// <summary>
    /// Adds no members, so everything written through it is the Key inherited from
    /// IControlDataStitchLengthFrontRw. A value of this type can be passed wherever the front
    /// writable type is expected.
    /// </summary>
    [Guid("A7D3A129-07D1-443F-AA37-B84890B19677")]
    public interface IControlDataStitchLengthSecondFrontRw : IControlDataStitchLengthFrontRw
    {
    }

    public interface IControlDataStitchLengthSecondFront : IControlDataStitchLengthFront
    {
        /// <summary>
        /// Hides the inherited GetWriteable with a more derived return type. Called through
        /// IControlDataStitchLengthFront, the base signature applies. An implementing class must
        /// supply both signatures, one explicitly, because they differ only in return type.
        /// </summary>
        new IControlDataStitchLengthSecondFrontRw GetWriteable();
    }

    #endregion

    #region StitchLengthSecondRear

    [Guid("6E9E4CDD-0484-4054-9084-E6DC88F48FC0")]
    public interface IControlDataStitchLengthSecondRearRw : IControlDataStitchLengthRearRw
    {
    }

    public interface IControlDataStitchLengthSecondRear : IControlDataStitchLengthRear
    {
        /// <summary>
        /// Mirrors the second-front pair: it hides the rear GetWriteable, and an implementer
        /// provides both signatures.
        /// </summary>
        new IControlDataStitchLengthSecondRearRw GetWriteable();
    }

    #endregion

    #region CarriageSpeed

    [Guid("5735B6CE-F5A6-4F4A-90DE-0ECC6D576552")]
    public interface IControlDataCarriageSpeedRw : IControlDataBaseRw
    {
        /// <summary>
        /// Carriage speed is set as a Key16, like the stitch length and reclaiming kinds.
        /// </summary>
        Key16 Key { get; set; }
    }

    #endregion

    #region RackingFactor

    public static partial class IControlDataEnums
    {
        public enum RackingRelation : byte
        {
            /// <summary>
            /// Absolute is 0 and the default, Relative 1.
            /// </summary>
            Absolute,
            Relative
        };
    }

    #endregion

    #region RackingMax

    public static partial class IControlDataEnums
    {
        public enum RackingMax : byte
        {
            /// <summary>
            /// Off is 0 and the default. LMax is 1 and RMax 2.
            /// </summary>
            Off,
            LMax,
            RMax
        };
    }

    #endregion

    #region RackingRearValue

    [Guid("F8F0989E-15F1-4024-88D7-B17C7B921A41")]
    public partial interface IControlDataRackingRearValueRw : IControlDataBaseRw
    {
        /// <summary>
        /// An sbyte, so the racking value spans -128 to 127. Negative values are allowed by the
        /// type.
        /// </summary>
        sbyte Value { get; set; }
    }

    public partial interface IControlDataRackingRearValue : IControlDataBase
    {
        sbyte Value { get; }
    }

    #endregion

    #region RackingAdditionalFrontValue

    [Guid("AA9F8C91-C4B2-4052-B73C-56C1C68B6C0E")]
    public interface IControlDataRackingAdditionalFrontValueRw : IControlDataBaseRw
    {
        /// <summary>
        /// The additional front, rear, right and left racking values are each a separate sbyte kind
        /// with the same -128 to 127 span.
        /// </summary>
        sbyte Value { get; set; }
    }

    public interface IControlDataRackingAdditionalFrontValue : IControlDataBase
    {
        sbyte Value { get; }
        IControlDataRackingAdditionalFrontValueRw GetWriteable();
    }

    #endregion

    #region RackingAdditionalRearValue

    [Guid("47527E4A-2768-4E0B-99C7-2E6F86CE106D")]
    public interface IControlDataRackingAdditionalRearValueRw : IControlDataBaseRw
    {
        sbyte Value { get; set; }
    }

    public interface IControlDataRackingAdditionalRearValue : IControlDataBase
    {
        sbyte Value { get; }
        IControlDataRackingAdditionalRearValueRw GetWriteable();
    }

    #endregion

    #region RackingAdditionalRightValue

    [Guid("A74EB177-9423-448E-BAF6-97C170262642")]
    public partial interface IControlDataRackingAdditionalRightValueRw : IControlDataBaseRw
    {
        sbyte Value { get; set; }
    }

    public partial interface IControlDataRackingAdditionalRightValue : IControlDataBase
    {
        sbyte Value { get; }
    }

    #endregion

    #region RackingAdditionalLeftValue

    [Guid("907B4801-FC8D-4FDB-8D2F-0CC2651BF8ED")]
    public interface IControlDataRackingAdditionalLeftValueRw : IControlDataBaseRw
    {
        /// <summary>
        /// The left counterpart of the right additional value, with the same sbyte range.
        /// </summary>
        sbyte Value { get; set; }
    }

    public interface IControlDataRackingAdditionalLeftValue : IControlDataBase
    {
        sbyte Value { get; }
        IControlDataRackingAdditionalLeftValueRw GetWriteable();
    }

    #endregion

    #region RackingCorrection

    [Guid("63326B1A-6FBE-4B23-9C07-BBF178FDE5D5")]
    public partial interface IControlDataRackingCorrectionRw : IControlDataBaseRw
    {
        /// <summary>
        /// The correction is referenced by Key16 rather than carried as an sbyte value like the
        /// other racking kinds.
        /// </summary>
        Key16 Key { get; set; }
    }

    public partial interface IControlDataRackingCorrection : IControlDataBase
    {
        Key16 Key { get; }
    }

    #endregion

    #region RackingRearType

    public static partial class IControlDataEnums
    {
        public enum RackingType : byte
        {
            /// <summary>
            /// Normal is 0 and the default. By order, Transfer is 1 and Half 2, and the imported
            /// kinds run Aligning 3 through M 7.
            /// </summary>
            Normal,
            Transfer,
            Half,
            // The racking kinds of a Sintral check file's machine settings (SintralCheckImport).
            Aligning,
            I,
            AlignW,
            Partial,
            M
        };
    }

    [Guid("E6DD8F4C-DFE6-48FD-9F38-13F6B2CE22B7")]
    public partial interface IControlDataRackingRearTypeRw : IControlDataBaseRw
    {
        IControlDataEnums.RackingType RackingType { get; set; }
    }

    public partial interface IControlDataRackingRearType : IControlDataBase
    {
        IControlDataEnums.RackingType RackingType { get; }
    }

    #endregion

    #region Pressure Foot

    public static partial class IControlDataEnums
    {
        public enum PresserFoot : byte
        {
            /// <summary>
            /// Off is 0 and the default, On is 1, and the two row-dependent modes are 2 and 3.
            /// </summary>
            Off,
            On,
            OnWhenKnittingRow,
            OnWhenTransferRow,
        };
    }

    [Guid("B9A49300-9B84-448E-BF53-8A878029457D")]
    public interface IControlDataPresserFootRw : IControlDataBaseRw
    {
        IControlDataEnums.PresserFoot PresserFootInstruction { get; set; }
    }

    public interface IControlDataPresserFoot : IControlDataBase
    {
        IControlDataEnums.PresserFoot PresserFootInstruction { get; }
        IControlDataPresserFootRw GetWriteable();
    }

    #endregion

    #region TakeDownFabricSensor

    public static partial class IControlDataEnums
    {
        public enum TakeDownFabricSensor : byte
        {
            /// <summary>
            /// Off is 0 and the default.
            /// </summary>
            Off,
            On
        };
    }

    #endregion

    #region TakeDownMainOpen

    public static partial class IControlDataEnums
    {
        public enum TakeDownMainOpen : byte
        {
            /// <summary>
            /// Close is 0 and the default. By order, Open is 1, OpenAndClose 2 and OpenCloseDelayed
            /// 3.
            /// </summary>
            Close,
            Open,
            OpenAndClose,
            OpenCloseDelayed
        };
    }

    #endregion

    #region CollectionChamberMonitoring

    public static partial class IControlDataEnums
    {
        public enum CollectionChamberMonitoring : byte
        {
            /// <summary>
            /// Off is 0 and the default, On is 1.
            /// </summary>
            Off,
            On
        };
    }

    [Guid("11BD4B1A-E732-4969-8287-A9E9FD8799B3")]
    public interface IControlDataCollectionChamberMonitoringRw : IControlDataBaseRw
    {
        IControlDataEnums.CollectionChamberMonitoring CollectionChamberMonitoringInstruction { get; set; }
    }

    public interface IControlDataCollectionChamberMonitoring : IControlDataBase
    {
        IControlDataEnums.CollectionChamberMonitoring CollectionChamberMonitoringInstruction { get; }
        IControlDataCollectionChamberMonitoringRw GetWriteable();
    }

    #endregion

    #region Comb

    public static partial class IControlDataEnums
    {
        public enum Comb : byte
        {
            /// <summary>
            /// WaitPosition is 0 and the default; Top is 1 and Open 2.
            /// </summary>
            WaitPosition,
            Top,
            Open,
        };
    }

    [Guid("3030F69A-5991-4E6F-8B28-B4CBCFB3A94C")]
    public interface IControlDataCombRw : IControlDataBaseRw
    {
        /// <summary>
        /// TopPosition is an sbyte spanning -128 to 127 and is its own property beside
        /// CombInstruction; the interface ties neither to the other.
        /// </summary>
        sbyte TopPosition { get; set; }
        IControlDataEnums.Comb CombInstruction { get; set; }
    }

    public interface IControlDataComb : IControlDataBase
    {
        sbyte TopPosition { get; }
        IControlDataEnums.Comb CombInstruction { get; }
        IControlDataCombRw GetWriteable();
    }

    #endregion
    #region HolddownFront

    [Guid("0F8574CC-A726-4144-BC3E-910D01DBBD3D")]
    public interface IControlDataHoldDownFrontRw : IControlDataBaseRw
    {
        /// <summary>
        /// The front and rear hold-down pairs each carry one sbyte, -128 to 127.
        /// </summary>
        sbyte Value { get; set; }
    }

    public interface IControlDataHoldDownFront : IControlDataBase
    {
        sbyte Value { get; }
        IControlDataHoldDownFrontRw GetWriteable();
    }

    #endregion

    #region HolddownRear

    [Guid("BFDEFC25-62F4-4376-A764-3B3CAACF4092")]
    public interface IControlDataHoldDownRearRw : IControlDataBaseRw
    {
        sbyte Value { get; set; }
    }

    public interface IControlDataHoldDownRear : IControlDataBase
    {
        sbyte Value { get; }
        IControlDataHoldDownRearRw GetWriteable();
    }

    #endregion

    #region NeedleBedCenter

    [Guid("D40A0764-B743-4652-901A-C40CE5026F4F")]
    public interface IControlDataNeedleBedCenterRw : IControlDataBaseRw
    {
        /// <summary>
        /// One bool per kind: the needle bed center, machine slow, lock rearrange row, intarsia
        /// binding, knitting out, knitting in racking and swing stroke kinds share this shape.
        /// </summary>
        bool IsNeedleBedCenter { get; set; }
    }

    public interface IControlDataNeedleBedCenter : IControlDataBase
    {
        bool IsNeedleBedCenter { get; }
        IControlDataNeedleBedCenterRw GetWriteable();
    }

    #endregion

    #region MachineSlow

     [Guid("4866955C-C4B5-483D-A6AB-497E5B9D77EF")]
     public interface IControlDataMachineSlowRw : IControlDataBaseRw
     {
         bool IsSlow { get; set; }
     }

     public interface IControlDataMachineSlow : IControlDataBase
     {
         bool IsSlow { get; }
         IControlDataMachineSlowRw GetWriteable();
     }

     #endregion

    #region MachineStop

    [Guid("730CE99A-D668-439E-BE1B-B6EF47DD7987")]
     public interface IControlDataMachineStopRw : IControlDataBaseRw
     {
         /// <summary>
         /// A byte, so the stored value spans 0 to 255; an unchecked cast of 256 yields 0.
         /// </summary>
         byte McStopDeziSec { get; set; }
     }

     public interface IControlDataMachineStop : IControlDataBase
     {
         byte McStopDeziSec { get; }
         IControlDataMachineStopRw GetWriteable();
     }

     #endregion

    #region LockRearrangeRow

    [Guid("81D21E41-CCAF-4ACB-BC97-BC0B1478FA68")]
     public interface IControlDataLockRearrangeRowRw : IControlDataBaseRw
     {
         bool IsLockRearrangeRow { get; set; }
     }

     public interface IControlDataLockRearrangeRow : IControlDataBase
     {
         bool IsLockRearrangeRow { get; }
         IControlDataLockRearrangeRowRw GetWriteable();
     }

     #endregion

    #region IntarsiaBinding

    [Guid("2533C680-B8ED-4288-812A-59FA16F66865")]
    public interface IControlDataIntarsiaBindingRw : IControlDataBaseRw
    {
        bool IsIntarsiaBinding { get; set; }
    }

    public interface IControlDataIntarsiaBinding : IControlDataBase
    {
        bool IsIntarsiaBinding { get; }
        IControlDataIntarsiaBindingRw GetWriteable();
    }

    #endregion

    #region KwNarrowingSequence

    public static partial class IControlDataEnums
    {
        /// <summary>
        /// Immediately is 0 and the default. This enum has the same member names as
        /// KwStructureTransferSequence but is a separate type, and converting between the two needs
        /// an explicit cast.
        /// </summary>
        public enum KwNarrowingSequence : byte
        {
            Immediately,
            Delayed
        }
    }

    [Guid("25DEDE5D-9C75-4C96-9A5F-1084962D8792")]
    public interface IControlDataKwNarrowingSequenceRw : IControlDataBaseRw
    {
        IControlDataEnums.KwNarrowingSequence KwNarrowingSequenceInstruction { get; set; }
    }

    public interface IControlDataKwNarrowingSequence : IControlDataBase
    {
        IControlDataEnums.KwNarrowingSequence KwNarrowingSequenceInstruction { get; }
        IControlDataKwNarrowingSequenceRw GetWriteable();
    }

    #endregion

    #region KwStructureTransferSequence

    public static partial class IControlDataEnums
    {
        /// <summary>
        /// Same members and numbers as KwNarrowingSequence, yet its own type, so the two
        /// instructions cannot be assigned to each other directly.
        /// </summary>
        public enum KwStructureTransferSequence : byte
        {
            Immediately,
            Delayed
        }
    }

    [Guid("42CEF0F4-D45D-4590-87E7-6B70D18F62C9")]
    public interface IControlDataKwStructureTransferSequenceRw : IControlDataBaseRw
    {
        IControlDataEnums.KwStructureTransferSequence KwStructureTransferSequenceInstruction { get; set; }
    }

    public interface IControlDataKwStructureTransferSequence : IControlDataBase
    {
        IControlDataEnums.KwStructureTransferSequence KwStructureTransferSequenceInstruction { get; }
        IControlDataKwStructureTransferSequenceRw GetWriteable();
    }
    #endregion

    #region TransferMultiSystem

    public static partial class IControlDataEnums
    {
        public enum TransferMultiSystem : byte
        {
            /// <summary>
            /// Off is 0 and the default. By order, the four ordered modes are 1 to 4 and
            /// FreeDefinedOrder is 5.
            /// </summary>
            Off,
            FirstFromLeftToFirstRow,
            FirstFromLeftToSecondRow,
            FirstFromLeftOrRightToFirstRow,
            FirstFromLeftOrRightToSecondRow,
            FreeDefinedOrder
        }
    }

    #endregion

    #region TransferTransferSurrounding

    public static partial class IControlDataEnums
    {
        public enum TransferSurrounding : byte // TuVSurround before NV102VG0
    {
            /// <summary>
            /// Off is 0 and the default, not Skip, which by order is 3; UseValue is 4.
            /// </summary>
            Off,
            ToFront,
            ToRear,
            // The transfer surrounding control data's states: no instruction, and
            // its byte value given
            Skip,
            UseValue,
        }
    }

    #endregion

    #region TransferDirectionInstruction

    public static partial class IControlDataEnums
    {
        public enum TransferDirectionInstruction : byte
        {
            /// <summary>
            /// ToFrontAndToRear is 0, so the default instruction covers both directions rather than
            /// one.
            /// </summary>
            ToFrontAndToRear,
            ToFront,
            ToRear,
        }
    }

    #endregion

    #region KnittingOut

    [Guid("169A0941-A62D-4339-8054-B1015D89968C")]
    public interface IControlDataKnittingOutRw : IControlDataBaseRw
    {
        bool IsKnittingOut { get; set; }
    }

    public interface IControlDataKnittingOut : IControlDataBase
    {
        bool IsKnittingOut { get; }
        IControlDataKnittingOutRw GetWriteable();
    }

    #endregion

    #region KnittingInRacking

    [Guid("8DE363F3-27AC-49EB-8B2E-76A78093C4B7")]
    public interface IControlDataKnittingInRackingRw : IControlDataBaseRw
    {
        /// <summary>
        /// A single bool named IsVjaV carries this kind's state.
        /// </summary>
        bool IsVjaV { get; set; }
    }

    public interface IControlDataKnittingInRacking : IControlDataBase
    {
        bool IsVjaV { get; }
        IControlDataKnittingInRackingRw GetWriteable();
    }

    #endregion

    #region JacquardNumber

    [Guid("8E282E8F-0C1E-40BE-B839-0755D3824EB5")]
    public interface IControlDataJacquardNumberRw : IControlDataBaseRw
    {
        /// <summary>
        /// The jacquard number is an int; the interface sets no range.
        /// </summary>
        int Number { get; set; }
    }

    public interface IControlDataJacquardNumber : IControlDataBase
    {
        int Number { get; }
        IControlDataJacquardNumberRw GetWriteable();
    }

    #endregion

    #region Cycles

    [Guid("4E951802-DFC2-4814-B7CC-1064A38C0C54")]
    public interface IControlDataCyclesRw : IControlDataBaseRw
    {
        /// <summary>
        /// Keys is get-only, so the key list changes only through Add, Remove and Clear. Count is a
        /// method on both sides of the pair, not a property.
        /// </summary>
        Key16[] Keys { get; }

        /// <summary>
        /// Among the three key-list kinds in this file, only the cycles and Sintral print Add carry
        /// [ThreadSafe]. Remove, Clear and Count carry no such marker.
        /// </summary>
        [ThreadSafe]
        void Add(Key16 key);

        /// <summary>
        /// Remove reports its result as a bool, while Add returns nothing, so callers learn nothing
        /// from Add about duplicates.
        /// </summary>
        bool Remove(Key16 key);
        void Clear();
        int Count();
    }

    public interface IControlDataCycles : IControlDataBase
    {
        Key16[] Keys { get; }
        int Count();
        IControlDataCyclesRw GetWriteable();
    }

    #endregion

    #region RowRangeMarks

    [Guid("D49AA4E1-B175-43CF-A75E-8C8373D6B5AB")]
    public interface IControlDataRowRangeMarksRw : IControlDataBaseRw
    {
        Key16[] Keys { get; }

        /// <summary>
        /// Unlike the cycles and Sintral print lists, this Add carries no [ThreadSafe] attribute.
        /// </summary>
        void Add(Key16 key);
        bool Remove(Key16 key);
        void Clear();
        int Count();
    }

    public interface IControlDataRowRangeMarks : IControlDataBase
    {
        Key16[] Keys { get; }
        int Count();
        IControlDataRowRangeMarksRw GetWriteable();
    }

    #endregion

    #region SintralPrint

    [Guid("D84D99BE-8110-46F6-8FD0-6D8553EDA88E")]
    public interface IControlDataSintralPrintRw : IControlDataBaseRw
    {
        /// <summary>
        /// Same member set as the cycles list, with [ThreadSafe] on Add alone.
        /// </summary>
        Key16[] Keys { get; }

        [ThreadSafe]
        void Add(Key16 key);

        bool Remove(Key16 key);
        void Clear();
        int Count();
    }

    public interface IControlDataSintralPrint : IControlDataBase
    {
        Key16[] Keys { get; }
        int Count();
        IControlDataSintralPrintRw GetWriteable();
    }

    #endregion

    #region RowUid

    [Guid("640FDB6C-D8A0-4287-B67A-E94C3422F9E1")]
    public interface IControlDataRowUidRw : IControlDataBaseRw
    {
        /// <summary>
        /// The row identifier is a Key32, wider than the Key16 keys used by the other keyed kinds.
        /// </summary>
        Key32 RowUid { get; set; }
    }

    public interface IControlDataRowUid : IControlDataBase
    {
        Key32 RowUid { get; }
        IControlDataRowUidRw GetWriteable();
    }

    #endregion

    #region CheckAreaYcOffset

    [Guid("D0911735-FFD8-492F-ADCD-0A3DB397CAE6")]
    public interface IControlDataCheckAreaYcOffsetRw : IControlDataBaseRw
    {
        /// <summary>
        /// Values is an IEnumerable, so it offers no Count or indexer. The writable side adds and
        /// removes single entries, and there is no Clear as on the key lists.
        /// </summary>
        System.Collections.Generic.IEnumerable<CheckAreaYcOffsetData> Values { get;}
        void Add(CheckAreaYcOffsetData checkAreaYcOffsetData);
        bool Remove(CheckAreaYcOffsetData checkAreaYcOffsetData);
    }

    public interface IControlDataCheckAreaYcOffset : IControlDataBase
    {
        System.Collections.Generic.IEnumerable<CheckAreaYcOffsetData> Values { get; }
        IControlDataCheckAreaYcOffsetRw GetWriteable();
    }

    #endregion

    #region IREelectric

    [Guid("1954E470-2DCF-4EA2-BB27-B9D02E0EB13C")]
    public interface IControlDataSwingStrokeRw : IControlDataBaseRw
    {
        /// <summary>
        /// Like the other bool kinds, a single flag with getter and setter split across the pair.
        /// </summary>
        bool IsSwingStroke { get; set; }
    }

    public interface IControlDataSwingStroke : IControlDataBase
    {
        bool IsSwingStroke { get; }
        IControlDataSwingStrokeRw GetWriteable();
    }

    #endregion

    #region TakeDownAuxiliary

    [Guid("76049666-4765-4B27-9792-6BF68DD9F659")]
    public interface IControlDataTakeDownAuxiliaryRw : IControlDataBaseRw
    {
        /// <summary>
        /// The auxiliary take-down is carried as one Key16 value.
        /// </summary>
        Key16 Key { get; set; }
    }

    public interface IControlDataTakeDownAuxiliary : IControlDataBase
    {
        Key16 Key { get; }
        IControlDataTakeDownAuxiliaryRw GetWriteable();
    }

    #endregion

    #region RegionInfo
    /// <summary>
    /// Declares no members and, unlike every other writable interface here, has no Guid attribute.
    /// </summary>
    public interface IControlDataRegionInfoRw : IControlDataBaseRw
    {
    }

    /// <summary>
    /// EditorBrowsable(Never) only hides GetWriteable from completion lists in editors that honor
    /// the attribute; the method still compiles and can be called.
    /// </summary>
    public interface IControlDataRegionInfo : IControlDataBase
    {
        // Kein IControlDataRegionInfoRw, da das Objekt selbst die Daten vom Programmiersystem beschafft.
        [EditorBrowsable(EditorBrowsableState.Never)]
        IControlDataRegionInfoRw GetWriteable();
    }
    #endregion
}
