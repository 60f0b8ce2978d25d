using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    ///     Describes whether (according to <see cref="Clamp" />) and how the carrier is to be visibly inlaid.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public partial interface IControlDataYc : IDataContract
    {
        /// <summary>
        ///     The <see cref="IColor" /> the YC row change moves to for this YC (foreground).
        /// </summary>
        Key16 YcColorKey { get; }

        /// <summary>
        ///     The <see cref="IColor" /> to which the plating carrier system moves this color.
        /// </summary>
        Key16 PlatingColorKey { get; }

        /// <summary>
        ///     The <see cref="IColor" /> used in all yarn carriers for this YC (background).
        /// </summary>
        Key16 UsedColorKey { get; }

        /// <summary>
        ///     Modifies the 'Changefrom' value from the YC-Data by the left end needle (calibration for colors
        ///     across group- and band boundaries).
        /// </summary>
        short CorrectionLeftDeziNic { get; }

        /// <summary>
        ///     Modifies the 'Changeto' value from the YC-Data by the right end needle (calibration for colors
        ///     across group- and band boundaries).
        /// </summary>
        short CorrectionRightDeziNic { get; }

        /// <summary>
        ///     Mark displayed in the YC table and Y.Border.Mark track.
        /// </summary>
        IControlDataEnums.YCBorderPos BorderPos { get; }

        /// <summary>
        ///     Carries out a shifting of the boundary mark in the YC table and
        ///     therefore the YC change without changing the visible boundary.
        /// </summary>
        ushort BorderPosOffsetNeedle { get; }

        /// <summary>
        ///     Number of swings and the link to the plating colour if the swing is included
        ///     in the yarn carrier.
        /// </summary>
        byte? HomePosLeft { get; }

        /// <summary>
        ///     Number of swings and the link to the plating colour if the swing is included
        ///     in the yarn carrier.
        /// </summary>
        byte? HomePosRight { get; }

        /// <summary>
        ///     Shows whether the needle guide can move away from the fabric free, for
        ///     example along a binding.
        /// </summary>
        bool DP { get; }

        /// <summary>
        ///     Shows whether the needle guide can move away from the fabric freely, but
        ///     requires a knock-over point near the binding.
        /// </summary>
        bool JP { get; }

        /// <summary>
        ///     Display of whether a swing is required.
        /// </summary>
        bool IsSwing { get; }

        /// <summary>
        ///     Display, whether the plating carrier moved in a configured ring track.
        /// </summary>
        bool IsPlatingAutarc { get; }

        /// <summary>
        ///     Shows whether the visible inlaying carrier should lift from the body.
        /// </summary>
        IControlDataEnums.Clamp Clamp { get; }

        /// <summary>
        ///     Offset in rows in which the change Off is executed earlier, if the
        ///     Clamp = Off is set before a row change.
        /// </summary>
        /// <remarks>
        ///     The offset must not be negative.
        /// </remarks>
        ushort ClampOffsetRow { get; }

        /// <summary>
        ///     Colour index of the colour to be used as the replacement colour at the end of the YC ring track. (ASCD colours)
        /// </summary>
        byte ReplacingColorId { get; }

        /// <summary>
        ///     Displays whether an existing YC needs to be reversed.
        /// </summary>
        bool IsReverseRun { get; }

        /// <summary>
        ///     The needle in which the YC is to be placed at the left end.
        /// </summary>
        ushort ColorPosLeftNeedle { get; }

        /// <summary>
        ///     The needle in which the YC is to be placed at the right end.
        /// </summary>
        ushort ColorPosRightNeedle { get; }

        /// <summary>
        ///     Moves the YC-track by the given value around the entire group.
        /// </summary>
        short OffsetPosLeftDeziNic { get; }

        /// <summary>
        ///     The predefined maximum move compared to the group start for tune step calculation.
        /// </summary>
        short MaxOffsetPosLeftDeziNic { get; }

        /// <summary>
        ///     Moves the YC-track by the given value around the entire group.
        /// </summary>
        short OffsetPosRightDeziNic { get; }

        /// <summary>
        ///     The predefined maximum move compared to the group start for tune step calculation.
        /// </summary>
        short MaxOffsetPosRightDeziNic { get; }

        /// <summary>
        ///     Display, whether the outside needle transfers are included in the YC track calculation.
        /// </summary>
        bool IsOutside { get; }

        /// <summary>
        ///     The position of the YC relative to the physical start of the N track (Quarter Nic)
        ///     (without any YC track corrections).
        /// </summary>
        short AbsoluteYcPosNic32 { get; }

        /// <summary>
        ///     The position limitation, for guide YC on Dalranix machines.
        /// </summary>
        short MaxAbsoluteYcPosNic32 { get; }

        /// <summary>
        ///     The YD_OptimizeLeft-offset to the YC-track in tune steps.
        /// </summary>
        short YdOptimizeLeftDeziNic { get; }

        /// <summary>
        ///     The YD_OptimizeRight-offset to the YC-track in tune steps.
        /// </summary>
        short YdOptimizeRightDeziNic { get; }

        /// <summary>
        ///     Display, whether the YC changes should be set, depending on the No-Inlay-Compressed information
        /// </summary>
        bool IsNoInlayRun { get; }

        /// <summary>
        /// Returns the editable YC. IControlDataYcRw extends IDataContract rather than
        /// IControlDataBaseRw, so it also exposes Is...Empty flags that this read view lacks.
        /// </summary>
        new IControlDataYcRw GetWriteable();
    }
}
