namespace Lanvemex.Components.Data
{
    /// <summary>
    /// The start values the shape calculations take for their sums and flags.
    /// </summary>
    public static class CommonConstants
    {
        public const int Zero = 0;

        public const bool False = false;
    }
}
