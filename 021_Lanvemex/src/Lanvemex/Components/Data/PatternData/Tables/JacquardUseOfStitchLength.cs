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
        StitchLength = 3,
        LongerStitchLength = 4,
        LacesUpStichLength = 5,
        StitchLengthForAllColors = 6,
        Unknown = 7
    }
}
