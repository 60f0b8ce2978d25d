/*
 * Holds the full state of one yarn carrier as plain public fields and converts it to and from the
 * MovedYcType form. ImportData fills the fields from a MovedYcType and ExportData writes them
 * back, translating the numeric System code to and from the KnittingSystem enum; CopyTo clones one
 * state into another. Raised, RowMoved, CurrentPatternColor, AbsoluteStartPosNic32 and
 * BorderTrackingDistanceNic32 have no part in the native conversions, so only CopyTo carries them.
 * Each instance owns a PresserFootRanges object created by its field initializer, which the
 * methods read and fill member by member instead of replacing it.
 */
namespace Lanvemex.Components.Technic
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Technic.Structures;

    public class YarnCarrierState
    {
        /// <summary>
        /// Leaves every field at its default value; PresserFootRange is still created by its field
        /// initializer.
        /// </summary>
        public YarnCarrierState()
        {
        }

        /// <summary>
        /// Builds a state straight from native data; fields that have no counterpart in MovedYcType
        /// keep their default values.
        /// </summary>
        public YarnCarrierState(MovedYcType nativeState)
        {
            // Field initializers run before this body, so PresserFootRange already exists when
            // ImportData writes into it.
            ImportData(nativeState);
        }

        /// <summary>
        /// Overwrites every field that has a counterpart in nativeState and leaves the rest, such
        /// as Raised or RowMoved, as they were, so calling it on a reused instance keeps those
        /// values from before.
        /// </summary>
        public void ImportData(MovedYcType nativeState)
        {
            Swiveled = nativeState.Swiveled;
            InClamp = nativeState.InClamp;
            WaitPos = nativeState.WaitPos;
            SEN_Flag = nativeState.SEN_Flag;

            MoveFrom = nativeState.MoveFrom;
            MoveTo = nativeState.MoveTo;
            YDLeftDeziNic = nativeState.YDLeftDeziNic;
            YDRightDeziNic = nativeState.YDRightDeziNic;

            HL = nativeState.HL;
            HR = nativeState.HR;
            CorrectionValueLeftDeziNic = nativeState.CorrectionValueLeftDeziNic;
            CorrectionValueRightDeziNic = nativeState.CorrectionValueRightDeziNic;

            WaitPosOffset = nativeState.WaitPosOffset;
            LeftToRight = nativeState.LeftToRight;

            OverrunDeziNic = nativeState.OverrunDeziNic;
            MaxOverrunDeziNic = nativeState.MaxOverrunDeziNic;
            AbsolutePosNic32 = nativeState.AbsolutePosNic32;
            MaxAbsolutePosNic32 = nativeState.MaxAbsolutePosNic32;

            NeedleCollisionRangeBegin = nativeState.NeedleCollisionRangeBegin;
            NeedleCollisionRangeEnd = nativeState.NeedleCollisionRangeEnd;
            OutsideKnitBorder = nativeState.OutsideKnitBorder;

            // Translates the native System code into the enum; for example Constants.System3
            // becomes KnittingSystem.S3. Any code not listed falls to the default branch and
            // becomes None, so afterwards it cannot be told apart from Constants.SystemNone.
            switch (nativeState.System)
            {
                case Constants.SystemNone:
                    this.knittingSystem = IControlDataEnums.KnittingSystem.None;
                    break;
                case Constants.System0:
                    this.knittingSystem = IControlDataEnums.KnittingSystem.S0;
                    break;
                case Constants.System1:
                    this.knittingSystem = IControlDataEnums.KnittingSystem.S1;
                    break;
                case Constants.System2:
                    this.knittingSystem = IControlDataEnums.KnittingSystem.S2;
                    break;
                case Constants.System3:
                    this.knittingSystem = IControlDataEnums.KnittingSystem.S3;
                    break;
                case Constants.System4:
                    this.knittingSystem = IControlDataEnums.KnittingSystem.S4;
                    break;
                case Constants.System5:
                    this.knittingSystem = IControlDataEnums.KnittingSystem.S5;
                    break;
                case Constants.System6:
                    this.knittingSystem = IControlDataEnums.KnittingSystem.S6;
                    break;
                default:
                    this.knittingSystem = IControlDataEnums.KnittingSystem.None;
                    break;
            }

            IsPlatingAutarkic = nativeState.IsPlatingAutarkic;
            EngagingWidthLeft = nativeState.EngagingWidthLeft;
            EngagingWidthRight = nativeState.EngagingWidthRight;
            IsInlayThread = nativeState.IsInlayThread;
            IsPresserFootActiveAdf = nativeState.IsPresserFootActiveAdf;
            FirstKnittingNeedle = nativeState.FirstKnittingNeedle;
            LastKnittingNeedle = nativeState.LastKnittingNeedle;
            // The four range bounds are written into the existing PresserFootRange object rather
            // than replacing that object.
            PresserFootRange.LeftRangeBeginNic32 = nativeState.LeftPresserFootRangeBeginNic32;
            PresserFootRange.LeftRangeEndNic32 = nativeState.LeftPresserFootRangeEndNic32;
            PresserFootRange.RightRangeBeginNic32 = nativeState.RightPresserFootRangeBeginNic32;
            PresserFootRange.RightRangeEndNic32 = nativeState.RightPresserFootRangeEndNic32;
        }

        /// <summary>
        /// Writes the native-side fields into nativeState; Raised, RowMoved, CurrentPatternColor,
        /// AbsoluteStartPosNic32 and BorderTrackingDistanceNic32 are not exported. Because
        /// nativeState is an out parameter, whatever it held before the call plays no part.
        /// </summary>
        public void ExportData(out MovedYcType nativeState)
        {
            nativeState.Swiveled = Swiveled;
            nativeState.InClamp = InClamp;
            nativeState.WaitPos = WaitPos;
            nativeState.SEN_Flag = SEN_Flag;

            nativeState.MoveFrom = MoveFrom;
            nativeState.MoveTo = MoveTo;
            nativeState.YDLeftDeziNic = YDLeftDeziNic;
            nativeState.YDRightDeziNic = YDRightDeziNic;

            nativeState.HL = HL;
            nativeState.HR = HR;
            nativeState.CorrectionValueLeftDeziNic = CorrectionValueLeftDeziNic;
            nativeState.CorrectionValueRightDeziNic = CorrectionValueRightDeziNic;

            nativeState.WaitPosOffset = WaitPosOffset;
            nativeState.LeftToRight = LeftToRight;

            nativeState.OverrunDeziNic = OverrunDeziNic;
            nativeState.MaxOverrunDeziNic = MaxOverrunDeziNic;
            nativeState.AbsolutePosNic32 = AbsolutePosNic32;
            nativeState.MaxAbsolutePosNic32 = MaxAbsolutePosNic32;

            nativeState.NeedleCollisionRangeBegin = NeedleCollisionRangeBegin;
            nativeState.NeedleCollisionRangeEnd = NeedleCollisionRangeEnd;
            nativeState.OutsideKnitBorder = OutsideKnitBorder;

            nativeState.IsPlatingAutarkic = IsPlatingAutarkic;

            nativeState.EngagingWidthLeft = EngagingWidthLeft;
            nativeState.EngagingWidthRight = EngagingWidthRight;
            nativeState.IsInlayThread = IsInlayThread;
            nativeState.IsPresserFootActiveAdf = IsPresserFootActiveAdf;

            nativeState.FirstKnittingNeedle = FirstKnittingNeedle;
            nativeState.LastKnittingNeedle = LastKnittingNeedle;

            nativeState.LeftPresserFootRangeBeginNic32 = PresserFootRange.LeftRangeBeginNic32;
            nativeState.LeftPresserFootRangeEndNic32 = PresserFootRange.LeftRangeEndNic32;
            nativeState.RightPresserFootRangeBeginNic32 = PresserFootRange.RightRangeBeginNic32;
            nativeState.RightPresserFootRangeEndNic32 = PresserFootRange.RightRangeEndNic32;

            // Maps the enum back to the native code, so together with ImportData the values None
            // and S0 through S6 round-trip unchanged; any other enum value exports as
            // Constants.SystemNone.
            switch (this.knittingSystem)
            {
                case IControlDataEnums.KnittingSystem.None:
                    nativeState.System = Constants.SystemNone;
                    break;
                case IControlDataEnums.KnittingSystem.S0:
                    nativeState.System = Constants.System0;
                    break;
                case IControlDataEnums.KnittingSystem.S1:
                    nativeState.System = Constants.System1;
                    break;
                case IControlDataEnums.KnittingSystem.S2:
                    nativeState.System = Constants.System2;
                    break;
                case IControlDataEnums.KnittingSystem.S3:
                    nativeState.System = Constants.System3;
                    break;
                case IControlDataEnums.KnittingSystem.S4:
                    nativeState.System = Constants.System4;
                    break;
                case IControlDataEnums.KnittingSystem.S5:
                    nativeState.System = Constants.System5;
                    break;
                case IControlDataEnums.KnittingSystem.S6:
                    nativeState.System = Constants.System6;
                    break;
                default:
                    nativeState.System = Constants.SystemNone;
                    break;
            }
        }

        /// <summary>
        /// Copies every field into dst, including the ones the native conversions skip, so dst
        /// becomes a full clone of this state; dst must not be null.
        /// </summary>
        public void CopyTo(YarnCarrierState dst)
        {
            dst.Swiveled = Swiveled;
            dst.Raised = Raised;
            dst.InClamp = InClamp;
            dst.WaitPos = WaitPos;
            dst.SEN_Flag = SEN_Flag;

            dst.MoveFrom = MoveFrom;
            dst.MoveTo = MoveTo;
            dst.YDLeftDeziNic = YDLeftDeziNic;
            dst.YDRightDeziNic = YDRightDeziNic;

            dst.HL = HL;
            dst.HR = HR;
            dst.CorrectionValueLeftDeziNic = CorrectionValueLeftDeziNic;
            dst.CorrectionValueRightDeziNic = CorrectionValueRightDeziNic;

            dst.WaitPosOffset = WaitPosOffset;
            dst.LeftToRight = LeftToRight;

            dst.OverrunDeziNic = OverrunDeziNic;
            dst.MaxOverrunDeziNic = MaxOverrunDeziNic;
            dst.AbsolutePosNic32 = AbsolutePosNic32;
            dst.MaxAbsolutePosNic32 = MaxAbsolutePosNic32;

            // RowMoved is copied as a reference, so both states then point at the same row data
            // object.
            dst.RowMoved = RowMoved;

            dst.NeedleCollisionRangeBegin = NeedleCollisionRangeBegin;
            dst.NeedleCollisionRangeEnd = NeedleCollisionRangeEnd;
            dst.OutsideKnitBorder = OutsideKnitBorder;

            // The enum is copied as is; no code translation is needed between two YarnCarrierState
            // instances.
            dst.knittingSystem = knittingSystem;

            dst.IsPlatingAutarkic = IsPlatingAutarkic;

            dst.EngagingWidthLeft = EngagingWidthLeft;
            dst.EngagingWidthRight = EngagingWidthRight;
            dst.IsInlayThread = IsInlayThread;
            dst.IsPresserFootActiveAdf = IsPresserFootActiveAdf;

            dst.FirstKnittingNeedle = FirstKnittingNeedle;
            dst.LastKnittingNeedle = LastKnittingNeedle;

            // Range bounds go into dst's own PresserFootRange one by one rather than assigning the
            // object, so this call does not make the two states share one PresserFootRanges.
            dst.PresserFootRange.LeftRangeBeginNic32 = PresserFootRange.LeftRangeBeginNic32;
            dst.PresserFootRange.LeftRangeEndNic32 = PresserFootRange.LeftRangeEndNic32;
            dst.PresserFootRange.RightRangeBeginNic32 = PresserFootRange.RightRangeBeginNic32;
            dst.PresserFootRange.RightRangeEndNic32 = PresserFootRange.RightRangeEndNic32;

            dst.CurrentPatternColor = CurrentPatternColor;

            dst.AbsoluteStartPosNic32 = AbsoluteStartPosNic32;
            dst.BorderTrackingDistanceNic32 = BorderTrackingDistanceNic32;
        }

        public bool Swiveled;
        /// <summary>
        /// Raised has no MovedYcType counterpart; only CopyTo carries it.
        /// </summary>
        public bool Raised;
        public bool InClamp;
        public bool WaitPos;
        public bool SEN_Flag;

        public int MoveFrom;
        public int MoveTo;
        public int YDLeftDeziNic;
        public int YDRightDeziNic;

        public int HL;
        public int HR;
        public int CorrectionValueLeftDeziNic;
        public int CorrectionValueRightDeziNic;

        public int WaitPosOffset;
        public bool LeftToRight;

        // overrun in DeziNic
        public int OverrunDeziNic;
        /// <summary>
        /// Import and export copy these position and overrun values unchanged; no unit conversion
        /// happens in this class.
        /// </summary>
        public int MaxOverrunDeziNic;
        public int AbsolutePosNic32;
        public int MaxAbsolutePosNic32;

        /// <summary>
        /// ImportData and ExportData never touch this field, and CopyTo shares the reference.
        /// </summary>
        public IRowData RowMoved;

        public int NeedleCollisionRangeBegin;
        public int NeedleCollisionRangeEnd;
        // true if carrier position (left or right) is outside the knit border
        public bool OutsideKnitBorder;

        /// <summary>
        /// Held as the enum; the native numeric System code is translated only in ImportData and
        /// ExportData.
        /// </summary>
        public IControlDataEnums.KnittingSystem knittingSystem;

        public bool IsPlatingAutarkic;
        public int EngagingWidthLeft;
        public int EngagingWidthRight;
        public bool IsInlayThread;
        public bool IsPresserFootActiveAdf;
        public int FirstKnittingNeedle;
        public int LastKnittingNeedle;

        /// <summary>
        /// Created once per instance by this initializer, before any constructor body runs, so the
        /// methods can write into it without a null check.
        /// </summary>
        public PresserFootRanges PresserFootRange = new PresserFootRanges();

        /// <summary>
        /// Like Raised and RowMoved, this and the two fields below are kept only through CopyTo,
        /// not through the native conversions.
        /// </summary>
        public Key16 CurrentPatternColor;

        public int AbsoluteStartPosNic32;
        public int BorderTrackingDistanceNic32;
    }
}
