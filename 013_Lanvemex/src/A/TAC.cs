namespace A
{
    /// <summary>
    /// The kind of a print placeholder (PrintPlaceholder.Kind). Declared nowhere; PrintPlaceholders
    /// gives each of its fifteen placeholders a kind read from the hidden constant pool
    /// (<c>(TAC)SJC.J(2924)</c> ...), so the kinds' names and values are not in the tree and none is
    /// named here.
    /// </summary>
    internal enum TAC
    {
    }
}
