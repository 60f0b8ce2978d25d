namespace A
{
    /// <summary>
    /// A column of a print table (the items of the table layout's column list that the row panel
    /// <c>GHC</c> places its cells by). Declared nowhere; the table column item
    /// (<c>ITableColumnItem.Column</c>) names it and calls none of its members.
    /// </summary>
    internal sealed class OHC
    {
    }
}
