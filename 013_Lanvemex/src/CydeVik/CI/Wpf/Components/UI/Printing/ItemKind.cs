namespace CydeVik.CI.Wpf.Components.UI.Printing
{
    /// <summary>
    /// What a print page element (ItemInteraction) shows: a text box, an image, a table grid, a
    /// single shape, or an inner part of a single shape (which shares the key of its shape).
    /// </summary>
    internal enum ItemKind
    {
        Text,
        Image,
        DataGrid,
        SingleShape,
        SingleShapeInternal
    }
}
