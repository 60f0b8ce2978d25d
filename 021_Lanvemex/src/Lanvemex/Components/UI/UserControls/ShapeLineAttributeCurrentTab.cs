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
        // The tab of the shape marks depending on the line (named by the shape line properties).
        DependedShapeMarks = 3,
    }
}
