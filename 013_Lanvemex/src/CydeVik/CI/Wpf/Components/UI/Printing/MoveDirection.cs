namespace CydeVik.CI.Wpf.Components.UI.Printing
{
    /// <summary>
    /// The direction of an arrow key that moves the selected print page element by one unit.
    /// </summary>
    internal enum MoveDirection
    {
        Left,
        Right,
        Up,
        Down
    }
}
