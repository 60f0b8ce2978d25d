namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The columns of the stitch density table on a layout page.
    /// </summary>
    internal static class StitchDensityColumns
    {
        /// <summary>
        /// The space kept between the measurement view and the stitch density table beside it: the
        /// gap the printing manager keeps between side-by-side tables.
        /// </summary>
        public static int ColumnSeparator
        {
            get { return 30; }
        }
    }
}
