namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The command names of the drawing tool commands of <c>LanvemexCommands.AppAndShapeDrawingCommands.cs</c> (an obfuscated class), each valued with its
    /// own name.
    /// </summary>
    internal static class ScC
    {
        public const string DrawEmptyEllipse = nameof(DrawEmptyEllipse);
        public const string DrawFilledEllipse = nameof(DrawFilledEllipse);
        public const string DrawEmptyRectangle = nameof(DrawEmptyRectangle);
        public const string DrawFilledRectangle = nameof(DrawFilledRectangle);
        public const string DrawClosedEmptyPolygon = nameof(DrawClosedEmptyPolygon);
        public const string DrawClosedFilledPolygon = nameof(DrawClosedFilledPolygon);
        public const string DrawOpenEmptyPolygon = nameof(DrawOpenEmptyPolygon);
        public const string DrawManifoldFill = nameof(DrawManifoldFill);
    }
}
