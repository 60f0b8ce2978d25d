namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The properties of a table item ref that FJD, the items' base, records and raises: the
    /// items' own property enums begin with the same names, to which their OnPropertyChanged
    /// hooks map these by name.
    /// </summary>
    public enum TableItemRefBaseProperty
    {
        Key,
        IsUsed,
        IsUsedForSave
    }
}
