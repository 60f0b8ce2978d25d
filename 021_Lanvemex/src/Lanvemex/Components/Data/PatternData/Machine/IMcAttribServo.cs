/*
 * Declares read-only servo drive parameters: start and stop ramp lengths, the reference speed and
 * its factors, ramp and drive types, and software end switch positions.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribServo : IDataContract
    {
        double RampLengthStart { get; }
        double RampLengthStopp { get; }
        double VRef { get; }
        double VFactor { get; }
        double DistanceRotationFactor { get; }
        int RampType { get; }
        int Type { get; }
        int FastTurningBack { get; }
        int SWEndSwitchLeft { get; }
        int SWEndSwitchRight { get; }
    }
}
