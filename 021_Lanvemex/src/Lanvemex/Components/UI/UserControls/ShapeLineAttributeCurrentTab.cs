namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The explicit values match tab indexes, so reordering the tabs must keep them in step.
    /// </summary>
    public enum ShapeLineAttributeCurrentTab
    {
        Attribute = 0,
        ShapeMark = 1,
        Behavior = 2,
    }
}
