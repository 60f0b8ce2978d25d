namespace A
{
    /// <summary>
    /// Run-time limits of the plating colour item (TableItemPlatingColor): the number of plating
    /// yarn carrier slots, the four (A to D) its selection controls show.
    /// </summary>
    internal static class RuntimeParametersData
    {
        public const int MAX_NUM_YCS_PLATING = 4;
    }
}
