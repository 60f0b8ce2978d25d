namespace Lanvemex.Components.UI.Printing2
{
    using System.Collections.Generic;
    using System.Linq;
    using A;

    /// <summary>
    /// The print placeholders grouped by kind, and the category and placeholder last picked in the
    /// print settings. The placeholders come from <see cref="PrintPlaceholders.All"/>, whose names
    /// are read through the hidden string pool.
    /// </summary>
    internal static class PlaceholderCategories
    {
        private static List<PlaceholderCategory> all;

        public static IEnumerable<PlaceholderCategory> All
        {
            get
            {
                if (all == null)
                {
                    all = PrintPlaceholders.All.GroupBy(placeholder => placeholder.Kind).Select(group => new PlaceholderCategory(group)).ToList();
                }
                return all;
            }
        }

        public static PlaceholderCategory Selected { get; set; }

        public static PrintPlaceholder SelectedPlaceholder { get; set; }
    }
}
