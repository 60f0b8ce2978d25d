namespace Lanvemex.Components.Technic
{
    /// <summary>Typ eines Teiles von einem Segment. </summary>
    public enum MaSegmentRange
    {
        /// <summary> Anfang vom Segment. </summary>
        StartRange,

        /// <summary> mittlerer Teil der weiderholt wird. </summary>
        RepeatRange,

        /// <summary> Ende des Segmentes. </summary>
        EndRange
    }
}
