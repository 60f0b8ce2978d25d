namespace A
{
    /// <summary>
    /// The properties that SVD, the parameter table items' base, adds to the table item ref's
    /// (those of ITableItemRefParameterBase): the items' own property enums hold the same names,
    /// to which their KC(DAD) hooks map these by name.
    /// </summary>
    internal enum DAD
    {
        ItemColor,
        IsFavorite,
        IsOverwritable,
        IsInSetup,
        IsUsedInSintralFunction,
        SortIndex
    }
}
