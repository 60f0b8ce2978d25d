namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribClampItem
    {
        int ConfigID { get; set; }

        int CountYcTracks { get; set; }

        int MaxCountYcPerTrack { get; set; }

        int CountClampPosLeft { get; set; }

        int CountClampPosRight { get; set; }

        int MotorClampPosLeft { get; set; }

        int MotorClampPosRight { get; set; }

        /// <summary>
        /// The clamp cutter of the configuration (0: none), kept as set.
        /// </summary>
        int AttribClampCutter { get; set; }

        /// <summary>
        /// The number of lower clamps of the configuration, kept as set.
        /// </summary>
        int NrLowerClamp { get; set; }

        /// <summary>
        /// Computed from the motor clamp positions, so it has no setter.
        /// </summary>
        bool IsMotorDrivenClamp { get; }

        /// <summary>
        /// When set, only every second clamp position is used.
        /// </summary>
        bool UseOnlyEverySecondClamp { get; set; }

        double DistanceBetweenClampPos { get; set; }

        StrokeClampType StrokeClampSettingsID { get; set; }

        double DistanceClampToOuterNeedle { get; set; }

        double DistanceCatchhook1Clamp1 { get; set; }

        int PositionCatchhook2 { get; set; }

        string Comment { get; set; }
    }
}
