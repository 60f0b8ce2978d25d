namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Side of a multi step item.
    /// </summary>
    public enum MultiStepSide
    {
        /// <summary>
        /// Left is 0, so an unset side reads as Left.
        /// </summary>
        Left = 0,
        Right = 1,
    }
}
