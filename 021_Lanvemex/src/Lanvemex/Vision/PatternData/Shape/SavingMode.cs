namespace Lanvemex.Vision.PatternData.Shape
{
    /// <summary>
    /// How a single shape is stored: the storage schema's SingleShape version (IgnoreContent, 0:
    /// nothing is written; EditorApplication, 1: the shape's values; LanvemexFramework, 2: the older
    /// layout its Load still reads). Declared nowhere in the tree: written from SingleShape, which
    /// writes it as the number and reads it back.
    /// </summary>
    internal enum SavingMode
    {
        IgnoreContent,
        EditorApplication,
        LanvemexFramework,
    }
}
