namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The manipulation a print label (LabelControl) is under while the mouse drags one of its
    /// handles, and the change it reports through its Changed event: none, rotating, sizing, moving
    /// the top left corner, or moving only its x (to the right or, TL_XLess, to the left) or its y.
    /// </summary>
    internal enum Operation
    {
        None,
        Rotate,
        Size,
        TL_Move,
        TL_X,
        TL_XLess,
        TL_Y
    }
}
