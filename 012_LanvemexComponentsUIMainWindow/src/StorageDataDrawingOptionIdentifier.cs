namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// The names under which the drawing option view models store their settings: each is the name
    /// of the stored element and the key of its version in the storage schema.
    /// </summary>
    public enum StorageDataDrawingOptionIdentifier
    {
        DrawingOptionsViewModelBase,
        DrawingCircleOptionViewModel,
        DrawingDeleteNeedleOptionViewModel,
        DrawingDeleteRowOptionViewModel,
        DrawingFillingOptionViewModel,
        DrawingInsertNeedleOptionViewModel,
        DrawingInsertRowOptionViewModel,
        DrawingLineOptionViewModel,
        DrawingMoveShapeOptionViewModel,
        DrawingMultiCopyOptionViewModel,
        DrawingPencilOptionViewModel,
        DrawingPolygonOptionViewModel,
        DrawingRasterOptionsViewModel,
        DrawingRectangleOptionViewModel,
        DrawingTextOptionViewModel
    }
}
