namespace Lanvemex.Components.Technic
{
    using System;

    /// <summary>Attribut des eingestellten Partnering bit fields.</summary>
    [Flags]
    public enum RackingPrimacy
    {
        /// <summary> Wert für NC,Prio links vor rechts. </summary>
        LeftBeforeRight = 0x01,

        /// <summary> Wert für NC,Prio rechts vor links. </summary>
        RightBeforeLeft = 0x02,

        /// <summary> Wert für C Prio den kleineren RC vor dem grösseren. </summary>
        SmallBeforeBig = 0x04,

        /// <summary> Wert für C Prio den grösseren RC vor dem kleineren. </summary>
        BigBeforeSmall = 0x08  
    }
}
