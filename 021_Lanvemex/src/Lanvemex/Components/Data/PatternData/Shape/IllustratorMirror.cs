namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// How the drawing an element was imported from (an SHP file) is mirrored: open, drawn as one
    /// half to be mirrored. The default, 0, is a drawing that is not.
    /// </summary>
    public enum IllustratorMirror
    {
        Open = 1
    }
}
