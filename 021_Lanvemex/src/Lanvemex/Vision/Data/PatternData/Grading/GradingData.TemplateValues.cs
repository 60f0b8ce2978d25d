#pragma warning disable 1591
namespace Lanvemex.Vision.Data.PatternData.Grading
{
    /// <summary>
    /// The values that the template 83 gives and the grading holds nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class GradingData
    {
        public int ActiveSizeKey { get; set; }
    }
}
