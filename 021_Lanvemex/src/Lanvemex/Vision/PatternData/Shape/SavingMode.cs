namespace Lanvemex.Vision.PatternData.Shape
{
    /// <summary>
    /// How a single shape is stored: the storage schema's SingleShape version (IgnoreContent, 0:
    /// nothing is written; EditorApplication, 1: the shape's values; LanvemexFramework, 2: the older
    /// layout its Load still reads).
    /// </summary>
    internal enum SavingMode
    {
        IgnoreContent,
        EditorApplication,
        LanvemexFramework,
    }
}
