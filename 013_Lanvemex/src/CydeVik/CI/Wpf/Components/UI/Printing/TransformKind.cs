namespace CydeVik.CI.Wpf.Components.UI.Printing
{
    /// <summary>
    /// Which geometry of a print page element changed (ItemInteraction.TransformStateChanged): its
    /// width, height, position, the width of its text box, or that width together with its X.
    /// </summary>
    internal enum TransformKind
    {
        Width,
        Height,
        Position,
        TextWidth,
        TextWidthAndPosition
    }
}
