namespace Vision.Tables
{
    /// <summary>
    /// The default description of a new order item (the order table's CreateDefaultItem).
    /// </summary>
    internal static class TableTexts
    {
        /// <summary>
        /// Gets the description of a new order item.
        /// </summary>
        public static string DefaultOrderDescription
        {
            get { return "New order"; }
        }
    }
}
