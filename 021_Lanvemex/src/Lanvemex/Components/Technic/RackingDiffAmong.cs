namespace Lanvemex.Components.Technic
{
    /// <summary>Eine Strukture für die RackingDiffAmong.</summary>
    public enum RackingDiffAmong
    {
        /// <summary> Front Back. </summary>
        BackFront = 0,

        /// <summary> Back-Aux Front. </summary>
        BackAuxFront = 1,

        /// <summary> Front-Aux Back. </summary>
        FrontAuxBack = 2,   

        /// <summary> Unterschiede in den counts </summary>
        DiffCounts = 3
    }
}
