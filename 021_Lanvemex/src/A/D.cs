using Lanvemex.Components.Data;

/// <summary>
/// Call proxy of the obfuscator (global namespace, as its caller names it): D.ZA(text, out position)
/// is Position&lt;double&gt;.TryParse. The shape metadata (ShapeMetaData) reads its views' scroll positions with
/// it and reports the attribute when it answers false, as a failed parse.
/// </summary>
internal static class D
{
    public static bool ZA(string text, out Position<double> position)
    {
        return Position<double>.TryParse(text, out position);
    }
}
