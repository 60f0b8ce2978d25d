namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// Whether a free shape mark is shown (the stepping info lists the shown ones). The tree names only
/// the shown state; a new mark is shown.
/// </summary>
public enum ShapeMarkVisibility
{
    Visible,
}
