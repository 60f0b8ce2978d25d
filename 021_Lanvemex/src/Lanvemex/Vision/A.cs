/*
 * Declares shared vision types: an internal enumeration of seven dataset kinds, a GUID-tagged
 * contract for extracting strings from a design region given a target file name, and result-code
 * enumerations with explicit numeric values.
 */
namespace Lanvemex.Vision
{
    /// <summary>
    /// Members take implicit values 0 to 6 in declaration order, so reordering them changes their
    /// numbers.
    /// </summary>
    internal enum DatasetKind
    {
        dataset001,
        dataset002,
        dataset003,
        dataset004,
        dataset005,
        dataset006,
        dataset007
    }

    /// <summary>
    /// The fixed GUID gives the interface a stable interop identity.
    /// </summary>
    [System.Runtime.InteropServices.Guid("8F0614F1-A513-4F1C-B106-25414A5679E8")]
    public interface IMcFileExtractor
    {
        System.Collections.Generic.IEnumerable<string> ExtractMcFile(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region, string targetFilename);
    }

    /// <summary>
    /// No member is declared for 105, 109, 110, 114 or 119, so casting those integers yields
    /// unnamed values.
    /// </summary>
    public enum ResultCode
    {
        Code100 = 100,
        Code101 = 101,
        Code102 = 102,
        Code103 = 103,
        Code104 = 104,
        Code106 = 106,
        Code107 = 107,
        Code108 = 108,
        Code111 = 111,
        Code112 = 112,
        Code113 = 113,
        Code115 = 115,
        Code116 = 116,
        Code117 = 117,
        Code118 = 118,
        Code120 = 120,
        Code121 = 121,
        Code122 = 122,
        Code123 = 123,
        Code124 = 124,
        Code125 = 125,
        Code126 = 126
    }

    public enum ResultCodeGroup2
    {
        Code100 = 100
    }

    public enum ResultCodeGroup3
    {
        Code100 = 100
    }
}
