namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// Fixed data about the knitting systems of the machine.
    /// </summary>
    public interface IMcAttribSystem : IDataContract
    {
        int SysCount { get; }
        double SysDistance { get; }
        bool IsSecondStitchLength { get; }
        bool IsReclaiming { get; }
        SinkerType SinkerType { get; }
        bool IsSinkerControllable { get; } 
        double VMax { get; } // stitch/min
        double VMaxS0 { get; } // normal stitches per min
        double VMaxIntarsia { get; } // Intarsia streets per min
        /// <summary>
        /// IsSplitDoubleJersey is a separate split capability for double jersey.
        /// </summary>
        bool IsSplit { get; }
        bool IsSplitDoubleJersey { get; }

        /// <summary>
        /// Whether the systems sit on two cam plates.
        /// </summary>
        bool HasTwoCamPlates { get; }
    }
}
