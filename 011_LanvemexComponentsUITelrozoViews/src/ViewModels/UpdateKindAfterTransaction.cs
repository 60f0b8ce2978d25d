using System;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{
    /// <summary>
    ///     Decides which Updatemethods in Shaping have to be called after a Transaction, because the respective TelrozoShape
    ///     object has been changed. (e.g. TransactionId.Move... )
    /// </summary>
    [Flags]
    public enum UpdateKindAfterTransaction : short
    {
        // Nichts wird zurückgesetzt
        Ignore = 0,
        // Es werden ShapeLines aktualisiert
        ShapeLines = 1,
        // Es werden ShapeMarks aktualisiert
        ShapeMarks = 2,
        // Es werden GradingDimensions aktualisiert
        GradingDimensions = 4,
        // Es werden ControlDimensions aktualisiert
        ControlDimensions = 8,
        // Es werden KnittingRangePlacements aktualisiert
        KnittingRangePlacement = 16,
        // Es werden ShapeSizes aktualisiert
        ShapeSizes = 32,
        // Es werden FabricPices aktualisiert
        FabricPieces = 64,
        // Es werden SteppingInfoStart aktualisiert
        SteppingInfoStart = 128,
        // Es werden SteppingInfoSummary aktualisiert
        SteppingInfoSummary = 256,
        // Es werden Background-Images aktualisiert
        BackgroundImages = 512,
        // Es werden Background-Images-ScaleFactor aktualisiert
        BackgroundImageScaleFactor = 1024,
        // Es werden StartDatas aktualisiert
        StartData = 2048,
        // Es werden ShapeElements aktualisiert
        ShapeElements = 4096,
        // Es werden GradingPointsGroups aktualisiert
        GradingPointsGroups = 8192,
    }
}
