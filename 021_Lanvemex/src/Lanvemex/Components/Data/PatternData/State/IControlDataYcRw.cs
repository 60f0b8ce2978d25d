using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Yarn Color Set up.
    /// Describes whether (according to <see cref="IControlDataYc.Clamp"/>) and how the carrier is to be visibly inlaid.
    /// </summary>
    public partial interface IControlDataYcRw : IDataContract
    {
        /// <summary>
        /// The <see cref="IColor"/> the YC row change moves to for this YC (foreground).
        /// </summary>
        Key16 YcColorKey { get; set; }

        /// <summary>
        /// The <see cref="IColor"/> to which the plating carrier system moves this color.
        /// </summary>
        Key16 PlatingColorKey { get; set; }

        /// <summary>
        /// The <see cref="IColor"/> used in all yarn carriers for this YC (background).
        /// </summary>
        Key16 UsedColorKey { get; set; }

        /// <summary>
        /// Modifies the 'Changefrom' value from the YC-Data by the left end needle (calibration for colors across group- and band boundaries).
        /// </summary>
        short CorrectionLeftDeziNic { get; set; }

        /// <summary>
        /// Returns whether a value <see cref="CorrectionLeftDeziNic"/>  exists.
        /// </summary>
        bool IsCorrectionLeftDeziNicEmpty { get; }

        /// <summary>
        /// Modifies the 'Changeto' value from the YC-Data by the right end needle (calibration for colors across group- and band boundaries).
        /// </summary>
        short CorrectionRightDeziNic { get; set; }

        /// <summary>
        /// Returns whether a value <see cref="CorrectionRightDeziNic"/>  exists.
        /// </summary>
        bool IsCorrectionRightDeziNicEmpty { get; }

        /// <summary>
        /// Mark displayed in the YC table and Y.Border.Mark track.
        /// </summary>
        IControlDataEnums.YCBorderPos BorderPos { get; set; }

        /// <summary>
        /// Carries out a shifting of the boundary mark in the YC table and therefore the YC change without changing the visible boundary.
        /// </summary>
        ushort BorderPosOffsetNeedle { get; set; }

        /// <summary>
        /// Number of swings and the link to the plating colour if the swing is included in the yarn carrier.
        /// </summary>
        byte? HomePosLeft { get; set; }

        /// <summary>
        /// Returns whether a value <see cref="HomePosLeft"/>  exists.
        /// </summary>
        bool IsHomePosLeftEmpty { get; }

        /// <summary>
        /// Number of swings and the link to the plating colour if the swing is included in the yarn carrier.
        /// </summary>
        byte? HomePosRight { get; set; }

        /// <summary>
        /// Returns whether a value <see cref="HomePosRight"/>  exists.
        /// </summary>
        bool IsHomePosRightEmpty { get; }

        /// <summary>
        /// Shows whether the needle guide can move away from the fabric free, for example along a binding.
        /// </summary>
        bool DP { get; set; }

        /// <summary>
        /// Shows whether the needle guide can move away from the fabric freely, but requires a knock-over point near the binding.
        /// </summary>
        bool JP { get; set; }

        /// <summary>
        /// Display of whether a swing is required.
        /// </summary>
        bool IsSwing { get; set; }

        /// <summary>
        /// Display, whether the plating carrier moved in a configured ring track.
        /// </summary>
        bool IsPlatingAutarc { get; set; }

        /// <summary>
        /// Shows whether the visible inlaying carrier should lift from the body.
        /// </summary>
        IControlDataEnums.Clamp Clamp { get; set; }

        /// <summary>
        /// Offset in rows in which the change Off is executed earlier, if the Clamp = Off is set before a row change.
        /// </summary>
        /// <remarks>
        /// The offset must not be negative.
        /// </remarks>
        ushort ClampOffsetRow { get; set; }

        /// <summary>
        /// Colour index of the colour to be used as the replacement colour at the end of the YC ring track. (ASCD colours)
        /// </summary>
        byte ReplacingColorId { get; set; }

        /// <summary>
        /// Displays whether an existing YC needs to be reversed.
        /// </summary>
        bool IsReverseRun { get; set; }

        /// <summary>
        /// The needle in which the YC is to be placed at the left end.
        /// </summary>
        ushort ColorPosLeftNeedle { get; set; }

        /// <summary>
        /// Returns whether a value <see cref="ColorPosLeftNeedle"/>  exists.
        /// </summary>
        bool IsColorPosLeftNeedleEmpty { get; }

        /// <summary>
        /// The needle in which the YC is to be placed at the right end.
        /// </summary>
        ushort ColorPosRightNeedle { get; set; }

        /// <summary>
        /// Returns whether a value <see cref="ColorPosRightNeedle"/>  exists.
        /// </summary>
        bool IsColorPosRightNeedleEmpty { get; }

        /// <summary>
        /// Moves the YC-track by the given value around the entire group.
        /// </summary>
        short OffsetPosLeftDeziNic { get; set; }

        /// <summary>
        /// The predefined maximum move compared to the group start for tune step calculation.
        /// </summary>
        short MaxOffsetPosLeftDeziNic { get; set; }

        /// <summary>
        /// Returns whether a value <see cref="OffsetPosLeftDeziNic"/>  exists.
        /// </summary>
        bool IsOffsetPosLeftDeziNicEmpty { get; }

        /// <summary>
        /// Moves the YC-track by the given value around the entire group.
        /// </summary>
        short OffsetPosRightDeziNic { get; set; }

        /// <summary>
        /// The predefined maximum move compared to the group start for tune step calculation.
        /// </summary>
        short MaxOffsetPosRightDeziNic { get; set; }

        /// <summary>
        /// Returns whether a value <see cref="OffsetPosRightDeziNic"/>  exists.
        /// </summary>
        bool IsOffsetPosRightDeziNicEmpty { get; }

        /// <summary>
        /// Display, whether the outside needle transfers are included in the YC track calculation.
        /// </summary>
        bool IsOutside { get; set; }

        /// <summary>
        /// The position of the YC relative to the physical start of the N track (Quarter Nic) (without any YC track corrections).
        /// </summary>
        short AbsoluteYcPosNic32 { get; set; }

        /// <summary>
        /// The position limitation, for guide YC on Dalranix machines.
        /// </summary>
        short MaxAbsoluteYcPosNic32 { get; set; }

        /// <summary>
        /// The YD_OptimizeLeft-offset to the YC-track in tune steps.
        /// </summary>
        short YdOptimizeLeftDeziNic { get; set; }

        /// <summary>
        /// Returns whether a value <see cref="YdOptimizeLeftDeziNic"/>  exists.
        /// </summary>
        bool IsYdOptimizeLeftDeziNicEmpty { get; }
        /// <summary>
        /// The YD_OptimizeRight offset to the YC track in tune steps. Whether it holds a value is
        /// shown by IsYdOptimizeRightDeziNicEmpty.
        /// </summary>
        short YdOptimizeRightDeziNic { get; set; }

        /// <summary>
        /// Returns whether a value <see cref="YdOptimizeRightDeziNic"/>  exists.
        /// </summary>
        bool IsYdOptimizeRightDeziNicEmpty { get; }

        /// <summary>
        /// Display, whether the YC changes should be set, depending on the No-Inlay-Compressed information
        /// </summary>
        bool IsNoInlayRun { get; set; }
    }
}
