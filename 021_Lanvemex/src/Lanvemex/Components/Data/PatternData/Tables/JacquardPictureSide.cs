namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Jacquard picture side.
    /// </summary>
    public enum JacquardPictureSide : byte
    {
        /// <summary>
        /// Front is 0 and so is the default for an unset field. FrontAndBack is a separate value,
        /// not a bit combination of Front and Back.
        /// </summary>
        Front = 0,
        Back = 1,
        FrontAndBack = 2,
        // The front picture on the tool side (the jacquard transition design treats it as the front).
        FrontToolSide = 3,
    }
}
