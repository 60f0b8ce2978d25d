namespace A
{
    /// <summary>
    /// A column of a print table (the items of the table layout's column list that the row panel
    /// <c>GHC</c> places its cells by, each as wide as its column, MRC). The table column item
    /// (<c>ITableColumnItem.Column</c>) names it.
    /// </summary>
    internal sealed class OHC
    {
        public double Width { get; set; }
    }
}
