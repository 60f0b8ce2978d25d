namespace Lanvemex.Components.UI.Printing2
{
    using System.Collections.Generic;
    using System.Linq;
    using A;

    /// <summary>
    /// The print placeholders of one kind, a row of the print settings' placeholder list; picking
    /// it picks its first placeholder.
    /// </summary>
    internal sealed class PlaceholderCategory
    {
        private readonly List<PrintPlaceholder> placeholders;

        public PlaceholderCategory(IEnumerable<PrintPlaceholder> placeholders)
        {
            this.placeholders = placeholders.ToList();
        }

        public PrintPlaceholder DefaultPlaceholder
        {
            get { return this.placeholders.FirstOrDefault(); }
        }
    }
}
