namespace Lanvemex.Components.Data.PatternData.PatternElement;

/// <summary>
/// The editor a pattern element is made in, as its file names it (the "editKind" attribute): a
/// knit quilt or an advanced pattern; the pattern element (PatternElement) creates its floating
/// form center for the first and saves the second through the pattern that holds it.
/// </summary>
public enum EditKind
{
    KnitQuilt_UI,
    AdvancedKnitting_UI
}
