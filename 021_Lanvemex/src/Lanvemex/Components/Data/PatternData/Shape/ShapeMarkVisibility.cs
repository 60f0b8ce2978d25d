namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// Whether a free shape mark is shown (the stepping info lists the shown ones). Only the shown
/// state is named; a new mark is shown.
/// </summary>
public enum ShapeMarkVisibility
{
    Visible,
}
