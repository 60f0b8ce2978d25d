namespace A
{
    /// <summary>
    /// The kind of a print placeholder (PrintPlaceholder.Kind). PrintPlaceholders gives each of its
    /// fifteen placeholders a kind read from the hidden constant pool (<c>(TAC)SJC.J(2924)</c> ...);
    /// the print page names the fifteen kinds (its PrintPlaceholderType, the value each one shows),
    /// whose values the pool alone holds, so they are numbered here in the page's order.
    /// </summary>
    internal enum TAC
    {
        CurrentDate,
        Filename,
        ArticleDescription,
        Customer,
        CustomerNumber,
        DeliverDate,
        PageNumber,
        Retailer,
        Technician,
        Season,
        ShapeSize,
        StyleNumber,
        LinkingGauge,
        LinkingMaterial,
        Comment
    }
}
