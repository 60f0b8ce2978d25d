using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
    /// <summary>
    /// The settings the vision service gives the element it builds: the rows skipped at the start as
    /// the element's start row offset, the same count of courses as its start row factor, and its
    /// mirror type.
    /// </summary>
    internal static class VisionSettingsHelper
    {
        internal static void ApplyRowSettings(IShapeElement element, int rowsToSkip)
        {
            element.StartRowHeightFactorOffset = (ushort)rowsToSkip;
        }

        internal static void ApplyCourseSettings(IShapeElement element, int rowsToSkip)
        {
            element.StartRowHeightFactor = (ushort)rowsToSkip;
        }

        internal static void ApplyMirror(IShapeElement element, ShapeMirrorType mirrorType)
        {
            element.MirrorType = mirrorType;
        }
    }
}
