namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Jacquard use of stitch length.
    /// </summary>
    public enum JacquardUseOfStitchLength : byte
    {
        /// <summary>
        /// FromPattern is 0 and is the default. Each member has an explicit number, so reordering
        /// the lines keeps the values, but renumbering changes what any stored byte means.
        /// </summary>
        FromPattern = 0,
        FromKe = 1,
        UserDefined = 2,
    }
}
