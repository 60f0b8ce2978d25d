namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Direction of one step along a traced region border in a background image, counter-clockwise
    /// in this order (the border trace turns by adding or taking one, modulo four). Other pieces
    /// name the same steps by side: Right is East, Top North (y grows upward),
    /// Left West, Bottom South.
    /// </summary>
    internal enum CompassDirection : byte
    {
        East = 0,
        North = 1,
        West = 2,
        South = 3,
        Right = East,
        Top = North,
        Left = West,
        Bottom = South
    }
}
