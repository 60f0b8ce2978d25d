/*
 * Holds string constants, listed in ordinal order of their names, that fall into groups per
 * command: a bare command name, a _LargeImageKey and a _SmallImageKey, and for some commands also
 * a _SmallImage. The suffixes are not uniform across groups. Each key must be copied as written
 * rather than built from a command name plus a suffix.
 */
namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The names of the view commands and the keys of their images (vector graphics of the image library).
    /// Each value is the member's own name.
    /// </summary>
    public static class LanvemexCommandViewResources
    {
        /// <summary>
        /// This group has three strings. _SmallImage and _SmallImageKey differ only in the Key
        /// suffix, so picking the wrong one yields a different string.
        /// </summary>
        public const string ShapeDimensionShapeCorrectionRelation_LargeImageKey = "ShapeDimensionShapeCorrectionRelation_LargeImageKey";

        public const string ShapeDimensionShapeCorrectionRelation_SmallImage = "ShapeDimensionShapeCorrectionRelation_SmallImage";

        public const string ShapeDimensionShapeCorrectionRelation_SmallImageKey = "ShapeDimensionShapeCorrectionRelation_SmallImageKey";

        public const string ShapeDimensionShapeRelation_LargeImageKey = "ShapeDimensionShapeRelation_LargeImageKey";

        public const string ShapeDimensionShapeRelation_SmallImage = "ShapeDimensionShapeRelation_SmallImage";

        public const string ShapeDimensionShapeRelation_SmallImageKey = "ShapeDimensionShapeRelation_SmallImageKey";

        /// <summary>
        /// ShapeFit has a bare command-name constant and two image keys, but no _SmallImage entry.
        /// </summary>
        public const string ShapeFit = "ShapeFit";

        public const string ShapeFit_LargeImageKey = "ShapeFit_LargeImageKey";

        public const string ShapeFit_SmallImageKey = "ShapeFit_SmallImageKey";

        public const string ShapeLineProperties_LargeImageKey = "ShapeLineProperties_LargeImageKey";

        public const string ShapeLineProperties_SmallImage = "ShapeLineProperties_SmallImage";

        public const string ShapeLineProperties_SmallImageKey = "ShapeLineProperties_SmallImageKey";

        public const string ShapeMarkProperties_LargeImageKey = "ShapeMarkProperties_LargeImageKey";

        public const string ShapeMarkProperties_SmallImage = "ShapeMarkProperties_SmallImage";

        public const string ShapeMarkProperties_SmallImageKey = "ShapeMarkProperties_SmallImageKey";

        public const string ShapeMeasurement = "ShapeMeasurement";

        /// <summary>
        /// Ordinal order puts ShapeMeasurementLink between ShapeMeasurement and
        /// ShapeMeasurement_LargeImageKey, because L sorts before the underscore. The two groups
        /// stay separate despite the shared prefix.
        /// </summary>
        public const string ShapeMeasurementLink = "ShapeMeasurementLink";

        public const string ShapeMeasurementLink_LargeImageKey = "ShapeMeasurementLink_LargeImageKey";

        public const string ShapeMeasurementLink_SmallImageKey = "ShapeMeasurementLink_SmallImageKey";

        public const string ShapeMeasurement_LargeImageKey = "ShapeMeasurement_LargeImageKey";

        public const string ShapeMeasurement_SmallImageKey = "ShapeMeasurement_SmallImageKey";

        public const string ShapeSizeSetup = "ShapeSizeSetup";

        public const string ShapeSizeSetup_LargeImageKey = "ShapeSizeSetup_LargeImageKey";

        public const string ShapeSizeSetup_SmallImageKey = "ShapeSizeSetup_SmallImageKey";

        public const string ShowYarnConsumption_LargeImageKey = "ShowYarnConsumption_LargeImageKey";

        public const string ShowYarnConsumption_SmallImage = "ShowYarnConsumption_SmallImage";

        public const string ShowYarnConsumption_SmallImageKey = "ShowYarnConsumption_SmallImageKey";

        public const string StartPage_LargeImageKey = "StartPage_LargeImageKey";

        /// <summary>
        /// StartPage's third string ends in _Small, not in _SmallImage as in the other groups.
        /// </summary>
        public const string StartPage_Small = "StartPage_Small";

        public const string StartPage_SmallImageKey = "StartPage_SmallImageKey";

        /// <summary>
        /// StitchDensity has only a _CommandName constant and no image keys.
        /// ToolWindowsDefaultPosition below has the same form.
        /// </summary>
        public const string StitchDensity_CommandName = "StitchDensity_CommandName";

        public const string TcaFolder_LargeImageKey = "TcaFolder_LargeImageKey";

        public const string TcaFolder_SmallImage = "TcaFolder_SmallImage";

        public const string TcaFolder_SmallImageKey = "TcaFolder_SmallImageKey";

        public const string ToolWindowsDefaultPosition_CommandName = "ToolWindowsDefaultPosition_CommandName";

        /// <summary>
        /// UndoImage has no underscore, unlike Undo_LargeImageKey and Undo_SmallImageKey, which
        /// follow the usual pattern.
        /// </summary>
        public const string UndoImage = "UndoImage";

        public const string Undo_LargeImageKey = "Undo_LargeImageKey";

        public const string Undo_SmallImageKey = "Undo_SmallImageKey";

        /// <summary>
        /// WindowIcon stands alone, with no command name and no large or small keys.
        /// </summary>
        public const string WindowIcon = "WindowIcon";

        /// <summary>
        /// YarnCarrier, like ShapeFit, pairs a bare name with a large and a small image key.
        /// </summary>
        public const string YarnCarrier = "YarnCarrier";

        public const string YarnCarrier_LargeImageKey = "YarnCarrier_LargeImageKey";

        public const string YarnCarrier_SmallImageKey = "YarnCarrier_SmallImageKey";
    }
}
