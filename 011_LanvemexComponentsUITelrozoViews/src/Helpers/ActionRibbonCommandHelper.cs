namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers
{
    using Microsoft.WindowsAPICodePack.Shell;
    using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
    using Lanvemex.Components.ViewModelFactory;
    using Lanvemex.Vision;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Static class to provide factory methods for wellknown commands used throghout the drawings.
    /// </summary>
    public static class ActionRibbonCommandHelper
    {
        /// <summary>
        /// Init a command instance as copy dimension.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsCopyDimensionCommand(this ActionRibbonCommand command)
        {
            // Both icons are rendered from the same 16-pixel vector asset, once at 16x16 and once
            // at 32x32. Because the source is vector, the large bitmap is drawn at full resolution
            // rather than scaled up. Each line loads the graphic separately.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolCopyDimensioning16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolCopyDimensioning16").CreateBitmap(32, 32);
            // The screen tip header and the button label use the same key, so the tip title always
            // matches the button text. Keep the two in step when renaming keys.
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolCopyDimension_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolCopyDimension_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolCopyDimension_Label";
        }

        /// <summary>
        /// Init a command instance as copy properties.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsCopyPropertiesCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolCopyProperties16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolCopyProperties16").CreateBitmap(32, 32);
            // The texts come from the DrawingMoveProperties keys, while the icon comes from the
            // CopyProperties asset. Change them separately with care.
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingMoveProperties_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingMoveProperties_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingMoveProperties_Label";
        }

        /// <summary>
        /// Init a command instance as eraser
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsEraserCommand(this ActionRibbonCommand command)
        {
            // The eraser shares the generic Delete16 icon with the delete, remove and size-removal
            // commands in this class.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolEraser_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolEraser_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolEraser_Label";
        }

        /// <summary>
        /// Init a command instance as remove symmetry
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsRemoveSymmetryCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolUnsetMirroring16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolUnsetMirroring16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolRemoveSymmetry_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolRemoveSymmetry_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolRemoveSymmetry_Label";
        }

        /// <summary>
        /// Init a command instance as make symmetrical
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsMakeSymmetricalCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolSetMirroring16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolSetMirroring16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolCreateSymmetry_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolCreateSymmetry_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolCreateSymmetry_Label";
        }

        /// <summary>
        /// Init a command instance as making two grading points symmetrical
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsMakeTwoGradingPointsSymmetricalCommand(this ActionRibbonCommand command)
        {
            // Symmetry between two chosen grading points gets its own user-defined mirroring icon.
            // This keeps it apart from the plain make-symmetrical command.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolSetUserdefinedMirroring16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolSetUserdefinedMirroring16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolSymmetryPointToPoint_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolSymmetryPointToPoint_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolSymmetryPointToPoint_Label";
        }

        /// <summary>
        /// Init a command instance as new assymetrical shape mark point
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsNewAsymmetricalShapeMarkPointCommand(this ActionRibbonCommand command)
        {
            // The unmirrored mark point and the mirrored one further down differ only in their
            // icon and key suffixes (Unmirrored and Mirrored). Keep the two pairs parallel.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolMarkingPoint16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolMarkingPoint16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolAddShapeMarkPointUnmirrored_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolAddShapeMarkPointUnmirrored_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolAddShapeMarkPointUnmirrored_Label";
        }

        /// <summary>
        /// Init a command instance as new assymetrical end point.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsNewEndPointAsymmetricalCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolShapePoint16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolShapePoint16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolAddShapePointUnmirrored_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolAddShapePointUnmirrored_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolAddShapePointUnmirrored_Label";
        }

        /// <summary>
        /// Init a command instance as new horizontal control dimensioning.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsNewHorizontalControlDimensioningCommand(this ActionRibbonCommand command)
        {
            // The control-dimension variants use the AddControlDimension keys. The plain
            // dimensioning commands use AddDimension.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolHorizontalControlDimensioning16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolHorizontalControlDimensioning16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolAddControlDimensionHorizontal_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolAddControlDimensionHorizontal_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolAddControlDimensionHorizontal_Label";
        }

        /// <summary>
        /// Init a command instance as new horizontal dimensioning.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsNewHorizontalDimensioningCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolHorizontalDimensioning16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolHorizontalDimensioning16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolAddDimensionHorizontal_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolAddDimensionHorizontal_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolAddDimensionHorizontal_Label";
        }

        /// <summary>
        /// Init a command instance as new symetrical end point.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsNewSymmetricalEndPointCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolShapePointMirrored16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolShapePointMirrored16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolAddShapePointMirrored_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolAddShapePointMirrored_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolAddShapePointMirrored_Label";
        }

        /// <summary>
        /// Init a command instance as new symmetrical shapemark point.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsNewSymmetricalShapeMarkPointCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolMarkingPointMirrored16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolMarkingPointMirrored16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolAddShapeMarkPointMirrored_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolAddShapeMarkPointMirrored_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolAddShapeMarkPointMirrored_Label";
        }

        /// <summary>
        /// Init a command instance as new vertical control dimensioning.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsNewVerticalControlDimensioningCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolVerticalControlDimensioning16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolVerticalControlDimensioning16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolAddControlDimensionVertical_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolAddControlDimensionVertical_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolAddControlDimensionVertical_Label";
        }

        /// <summary>
        /// Init a command instance as new vertical dimensioning.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsNewVerticalDimensioningCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolVerticalDimensioning16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolVerticalDimensioning16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolAddDimensionVertical_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolAddDimensionVertical_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolAddDimensionVertical_Label";
        }

        /// <summary>
        /// Init a command instance as mark grading point as y reference.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsShapeMarkSetAsYReference(this ActionRibbonCommand command)
        {
            // Only the label is set here. With no image or screen tip assigned, the command shows
            // as text only, which suits context menu entries.
            command.LabelTranslationKey = "SingleShapeBox_Y_Position_Setzen";
        }

        /// <summary>
        /// In a command instance as mark grading point in middle of the scyymetry.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsShapeMarkSetMiddleOfSymmetry(this ActionRibbonCommand command)
        {
            // Only the label key is set, as with the other shape mark context entries.
            command.LabelTranslationKey = "SingleShapeBox_SetToMiddleOfSymmetry";
        }

        /// <summary>
        /// In a command instance as set grading point to most ouof shape.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsShapeMarkSetToOuterLine(this ActionRibbonCommand command)
        {
            command.LabelTranslationKey = "SingleShapeBox_SetToOuterLine";
        }

        /// <summary>
        /// Init a command as delete fabric piece command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsDeleteFabricPieceCommand(this ActionRibbonCommand command)
        {
            // Any icon or texts that are not assigned here keep whatever value the command already
            // holds.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(32, 32);
            command.LabelTranslationKey = "SingleShapeViewModel_RemoveShape";
        }

        /// <summary>
        /// Init a command as duplicate fabric piece command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsDuplicateFabricPieceCommand(this ActionRibbonCommand command)
        {
            // No icon is set, so this command appears as text alone.
            command.LabelTranslationKey = "SingleShapeViewModel_DuplicateShape";
        }

        /// <summary>
        /// Init a command as mirror fabric piece vertical command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsMirrorFabricPieceVerticalCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolFlipVertical16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolFlipVertical16").CreateBitmap(32, 32);
            command.LabelTranslationKey = "SingleShapeViewModel_MirrorShapeVertically";
        }

        /// <summary>
        /// Init a command as new fabric piece command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsNewFabricPieceCommand(this ActionRibbonCommand command)
        {
            // The label key is taken from the size list context menu namespace. The same text
            // therefore appears wherever that key is used.
            command.LabelTranslationKey = "ComponentControls_ShapeSizeListControl_ContextMenu_InsertNewShapeTypeWithStart";
        }

        /// <summary>
        /// Init a command as show tooltip command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsShowTooltipCommand(this ActionRibbonCommand command)
        {
            command.LabelTranslationKey = "ShapeGradingViewModel_ShowQuickInfo";
        }

        /// <summary>
        /// Init a command asd hide fabric piece command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsHideFabricPieceCommand(this ActionRibbonCommand command)
        {
            // Only the small image is assigned. ImageSourceLarge keeps whatever value the command
            // already had, so this command is meant for small-icon places.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("MinimizeWindow16_White").CreateBitmap(16, 16);
            command.LabelTranslationKey = "TelrozoView_FabricPiece_Hide";
        }

        /// <summary>
        /// Inti a command as reposition fabric pieces command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsRepositionFabricPiecesCommand(this ActionRibbonCommand command)
        {
            // The label key is the only text. No screen tip keys are set for this command.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("RepositionFabricPieces16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("RepositionFabricPieces16").CreateBitmap(32, 32);
            command.LabelTranslationKey = "TelrozoView_RepositionFabricPieces";
        }

        /// <summary>
        /// Init a command as Refresh command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsRefreshCommand(this ActionRibbonCommand command)
        {
            // Refresh and multi refresh share the Refresh16 icon. They are told apart only by
            // their label.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("Refresh16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("Refresh16").CreateBitmap(32, 32);
            command.LabelTranslationKey = "TelrozoView_Refresh";
        }

        /// <summary>
        /// Init a command as Multi Refresh command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsMultiRefreshCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("Refresh16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("Refresh16").CreateBitmap(32, 32);
            // The label is assigned as literal text, not through LabelTranslationKey. It therefore
            // shows the same in every UI language.
            command.Label = "Multi Refresh";
        }

        /// <summary>
        /// Init a command as remove shape element command
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsRemoveShapeElementCommand(this ActionRibbonCommand command)
        {
            // Shape element removal reuses the Delete16 icon with a SingleShapeBox label key.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(32, 32);
            command.LabelTranslationKey = "SingleShapeBox_DeleteShapeElement";
        }

        /// <summary>
        /// Init a command as duplicated shape element command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsDuplicateShapeElementCommand(this ActionRibbonCommand command)
        {
            command.LabelTranslationKey = "SingleShapeBox_DuplicateShapeElement";
        }

        /// <summary>
        /// Init a command as mirror shape element horizontal command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsMirrorShapeElementHorizontalCommand(this ActionRibbonCommand command)
        {
            // The horizontal and vertical mirror commands pick their icons by axis name. The
            // vertical flip icon is also used by the fabric piece mirror command.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolFlipHorizontal16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolFlipHorizontal16").CreateBitmap(32, 32);
            command.LabelTranslationKey = "SingleShapeBox_MirrorShapeElementHorizontal";
        }

        /// <summary>
        /// Init a command as mirro shape element vertical command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsMirrorShapeElementVerticalCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolFlipVertical16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolFlipVertical16").CreateBitmap(32, 32);
            command.LabelTranslationKey = "SingleShapeBox_MirrorShapeElementVertical";
        }

        /// <summary>
        /// Init a command as shape element properties command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsShapeElementPropertiesCommand(this ActionRibbonCommand command)
        {
            // Only the label key is set, so there is no icon and no screen tip.
            command.LabelTranslationKey = "SingleShapeBox_ShapeElementProperties";
        }

        /// <summary>
        /// Init a command as arrange object bring to front command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsArrangeObjectBringToFrontCommand(this ActionRibbonCommand command)
        {
            // The four arrange commands form a set: to front, one forward, one backward, to back.
            // Each has a matching Layer icon and key. Keep the four consistent when adding or
            // renaming one.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("LayerSelectForeground16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("LayerSelectForeground16").CreateBitmap(32, 32);
            command.LabelTranslationKey = "SingleShapeBox_ArrangeObjectBringToFrontCommand";
        }

        /// <summary>
        /// Init a command as arrange object bring forward command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsArrangeObjectBringForwardCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("LayerSelectOneToFront16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("LayerSelectOneToFront16").CreateBitmap(32, 32);
            command.LabelTranslationKey = "SingleShapeBox_ArrangeObjectBringForwardCommand";
        }

        /// <summary>
        /// Init a command as arrange object send backward command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsArrangeObjectSendBackwardCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("LayerSelectOneToBack16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("LayerSelectOneToBack16").CreateBitmap(32, 32);
            command.LabelTranslationKey = "SingleShapeBox_ArrangeObjectSendBackwardCommand";
        }

        /// <summary>
        /// Init a command as send to back command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsArrangeObjectSendToBackCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("LayerSelectBackground16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("LayerSelectBackground16").CreateBitmap(32, 32);
            command.LabelTranslationKey = "SingleShapeBox_ArrangeObjectSendToBackCommand";
        }

        /// <summary>
        /// Init a command as divide fabric piece command
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsDivideFabricPieceCommand(this ActionRibbonCommand command)
        {
            // Only the label key is set; this entry is text only.
            command.LabelTranslationKey = "SingleShapeViewModel_DivideShape";
        }

        /// <summary>
        /// Init a command as Make Two Points Horizontal Symmytrical On Point Axis
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsMakeTwoPointsHorizontalSymmytricalOnPointAxis(this ActionRibbonCommand command)
        {
            // The screen tip header uses a key with the _Header suffix, separate from the _Label
            // key. The tip title can therefore differ from the button text.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolMirrorPointsHorizontalOnAxis16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolMirrorPointsHorizontalOnAxis16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolMakeTwoPointsHorizontalSymmetricalOnPointAxis_Header";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolMakeTwoPointsHorizontalSymmetricalOnPointAxis_Tooltip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolMakeTwoPointsHorizontalSymmetricalOnPointAxis_Label";
        }

        /// <summary>
        /// Init a command as Make Two Points Vertical Symmytrical On Point Axis
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsMakeTwoPointsVerticalSymmytricalOnPointAxis(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolMirrorPointsVerticalOnAxis16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolMirrorPointsVerticalOnAxis16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolMakeTwoPointsVerticalSymmetricalOnPointAxis_Header";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolMakeTwoPointsVerticalSymmetricalOnPointAxis_Tooltip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolMakeTwoPointsVerticalSymmetricalOnPointAxis_Label";
        }

        /// <summary>
        /// Init a command as JoinPointsHorizontal
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsJoinPointsHorizontalCommand(this ActionRibbonCommand command)
        {
            // The JoinPoints commands draw their texts from FixPoints keys. Icon names and text
            // keys follow different names.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolJoinOfPointsHorizontal16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolJoinOfPointsHorizontal16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolFixPointsHorizontal_Header";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolFixPointsHorizontal_Tooltip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolFixPointsHorizontal_Label";
        }

        /// <summary>
        /// Init a command asJoinPointsVerticalCommand
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsJoinPointsVerticalCommand(this ActionRibbonCommand command)
        {
            // The vertical icon name has no "Of", unlike the horizontal one ("JoinOfPoints").
            // Asset names must match exactly.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolJoinPointsVertical16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolJoinPointsVertical16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolFixPointsVertical_Header";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolFixPointsVertical_Tooltip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolFixPointsVertical_Label";
        }

        /// <summary>
        /// Init a command as RemoveJoinOfPointsDrawingTool
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsRemoveJoinOfPointsDrawingToolCommand(this ActionRibbonCommand command)
        {
            // The texts use "RemoveJointOfPoints" keys while the icon is "RemoveJoinOfPoints".
            // Both spellings must match their resources exactly.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolRemoveJoinOfPoints16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolRemoveJoinOfPoints16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolRemoveJointOfPoints_Header";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolRemoveJointOfPoints_Tooltip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolRemoveJointOfPoints_Label";
        }

        /// <summary>
        /// Init as ShowShapeLineEditor
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsShowShapeLineEditorCommand(this ActionRibbonCommand command)
        {
            // This command has a separate 32-pixel asset for the large image instead of rendering
            // the 16-pixel one larger.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("ShapeLineTable16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("ShapeLineTable32").CreateBitmap(32, 32);
            // The label is a literal string, not a translation key. It does not change with the UI
            // language.
            command.Label = "Schnitteditor öffnen";
        }

        /// <summary>
        /// Init as ShowRasterViewCommand
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsShowRasterViewCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("BaseState16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("BaseState16").CreateBitmap(32, 32);
            // The label is a literal string, as in the shape line editor command.
            command.Label = "Rasteransicht öffnen";
        }

        /// <summary>
        /// Init as edit command
        /// </summary>
        /// <param name="command">command instance</param>
        internal static void InitAsEditCommand(this ActionRibbonCommand command)
        {
            // Small and large images come from separate 16 and 32 assets.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("Pencil16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("Pencil32").CreateBitmap(32, 32);
            command.LabelTranslationKey = "TelrozoView2_EditCommand";
        }

        /// <summary>
        /// Inits the new knitting range command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsNewKnittingRangeCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("DrawingToolKnittingArea16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("DrawingToolKnittingArea16").CreateBitmap(32, 32);
            // The screen tip header is filled from the _ToolTip key and no description key is set.
            // The tip therefore shows that text as its title alone.
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolAddKnittingRangeItem_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolAddKnittingRangeItem_Label";
        }

        /// <summary>
        /// Init as an Add bitmap command
        /// </summary>
        /// <param name="command">Command instance</param>
        internal static void InitAsLoadReferenceImageCommand(this ActionRibbonCommand command)
        {
            // Only the label is set; the reference image load entry has no icon.
            command.LabelTranslationKey = "SingleShapeTypeViewModel_InsertBackgroundImage";
        }

        /// <summary>
        /// Init as a remove image command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsDeleteReferenceImageCommand(this ActionRibbonCommand command)
        {
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(32, 32);
            // This command uses the same label key as the delete fabric piece command, so both
            // show identical text.
            command.LabelTranslationKey = "SingleShapeViewModel_RemoveShape";
        }

        /// <summary>
        /// Inits as combine fabric piece command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsCombineFabricPieceCommand(this ActionRibbonCommand command)
        {
            command.LabelTranslationKey = "SingleShapeViewModel_CombineShape";
        }

        /// <summary>
        /// Init a command as combine shape pieces
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsCombineFabricPiecesDrawingToolCommand(this ActionRibbonCommand command)
        {
            // The puzzle icon, rendered at both sizes, marks the combine drawing tool. The plain
            // combine command above is text only.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("FabricPiecePuzzle16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("FabricPiecePuzzle16").CreateBitmap(32, 32);
            command.ScreenTipHeaderTranslationKey = "ShapeGradingViewModel_DrawingToolCombineFabricPieces_Label";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolCombineFabricPieces_ToolTip";
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolCombineFabricPieces_Label";
        }

        /// <summary>
        /// Init as command as insert shape sizes command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsInsertShapeSizesCommand(this ActionRibbonCommand command)
        {
            // This overload takes the non-generic command. The single-size commands below take
            // ActionRibbonCommand<IShapeSizeItemViewModel>, so the size row can be passed as their
            // parameter.
            command.LabelTranslationKey = "Tables_ShapeSizeListControl_RowContextMenu_InsertNewSizes";
        }

        /// <summary>
        /// Init as command as insert new shape size before command.
        /// </summary>
        /// <param name="insertNewShapeSizeBeforesCommand"></param>
        internal static void InitAsInsertNewShapeSizeBeforesCommand(this ActionRibbonCommand<IShapeSizeItemViewModel> insertNewShapeSizeBeforesCommand)
        {
            // Typed for a size row. Only the label key is set.
            insertNewShapeSizeBeforesCommand.LabelTranslationKey = "Tables_ShapeSizeListControl_RowContextMenu_InsertNewSizeBefore";
        }

        /// <summary>
        /// Init as a command as insert new shape size after command.
        /// </summary>
        /// <param name="insertNewShapeSizeAfterCommand"></param>
        internal static void InitAsInsertNewShapeSizeAfterCommand(this ActionRibbonCommand<IShapeSizeItemViewModel> insertNewShapeSizeAfterCommand)
        {
            insertNewShapeSizeAfterCommand.LabelTranslationKey = "Tables_ShapeSizeListControl_RowContextMenu_InsertNewSizeAfter";
        }

        /// <summary>
        /// Init as OpenRegradingShapeSizeDialogCommand.
        /// </summary>
        /// <param name="openRegradingSizeDialogCommand"></param>
        internal static void InitAsOpenRegradingShapeSizeDialogCommand(this ActionRibbonCommand<IShapeSizeItemViewModel> openRegradingSizeDialogCommand)
        {
            openRegradingSizeDialogCommand.LabelTranslationKey = "Tables_ShapeSizeListControl_RowContextMenu_RegradingSize";
        }

        /// <summary>
        /// Init as a DeleteShapeSizeCommand.
        /// </summary>
        /// <param name="deleteShapeSizeCommand"></param>
        internal static void InitAsDeleteShapeSizeCommand(this ActionRibbonCommand<IShapeSizeItemViewModel> deleteShapeSizeCommand)
        {
            // The label key is set before the images here. The order does not matter, because each
            // property is assigned on its own.
            deleteShapeSizeCommand.LabelTranslationKey = "Tables_ShapeSizeListControl_RowContextMenu_RemoveSize";
            deleteShapeSizeCommand.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(16, 16);
            deleteShapeSizeCommand.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(32, 32);
        }

        /// <summary>
        /// Init as a command as delete shape sizes command.
        /// </summary>
        /// <param name="deleteShapeSizesCommand"></param>
        internal static void InitAsDeleteShapeSizesCommand(this ActionRibbonCommand deleteShapeSizesCommand)
        {
            // The plural delete uses the non-generic command. It acts without a single size row
            // parameter, unlike the single-size delete above.
            deleteShapeSizesCommand.LabelTranslationKey = "Tables_ShapeSizeListControl_RowContextMenu_RemoveSizes";
            deleteShapeSizesCommand.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(16, 16);
            deleteShapeSizesCommand.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(32, 32);
        }

        /// <summary>
        /// Init as command as set as base shape size command.
        /// </summary>
        /// <param name="setAsBaseSizeCommand"></param>
        internal static void InitAsSetAsBaseShapeSizeCommand(this ActionRibbonCommand<IShapeSizeItemViewModel> setAsBaseSizeCommand)
        {
            // Only the label key is set for marking a size as base.
            setAsBaseSizeCommand.LabelTranslationKey = "Tables_ShapeSizeListControl_SetAsBased";
        }

        /// <summary>
        /// Init as a command as set as move shape size up command.
        /// </summary>
        /// <param name="moveShapeSizeUpCommand"></param>
        internal static void InitAsSetAsMoveShapeSizeUpCommand(this ActionRibbonCommand<IShapeSizeItemViewModel> moveShapeSizeUpCommand)
        {
            // The small image is loaded with the extra true argument and the large one without it.
            // The two sizes may therefore come out of different loader paths from the same asset.
            moveShapeSizeUpCommand.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("ArrowSmallUpward16", true).CreateBitmap(16, 16);
            moveShapeSizeUpCommand.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("ArrowSmallUpward16").CreateBitmap(32, 32);
            moveShapeSizeUpCommand.LabelTranslationKey = "ShapeSizes_MoveUp_Label";
        }

        /// <summary>
        /// Init as a command as shape size move down command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsSetAsMoveShapeSizeDownCommand(this ActionRibbonCommand<IShapeSizeItemViewModel> command)
        {
            // This mirrors the move-up command: small uses the true argument, large does not.
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("ArrowSmallDownward16", true).CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("ArrowSmallDownward16").CreateBitmap(32, 32);
            command.LabelTranslationKey = "ShapeSizes_MoveDown_Label";
        }

        /// <summary>
        /// Init a command as a show fabric piece properties command.
        /// </summary>
        /// <param name="showFabricPiecePropertiesDialogCommand"></param>
        internal static void InitAsShowFabricPiecePropertiesDialogCommand(this ActionRibbonCommand showFabricPiecePropertiesDialogCommand)
        {
            // The label key comes from the size list context menu namespace, like the new fabric
            // piece command.
            showFabricPiecePropertiesDialogCommand.LabelTranslationKey = "ComponentControls_ShapeSizeListControl_ContextMenu_ShowSingleShapeTypePropertiesDialogCommand";
        }

        /// <summary>
        /// Init a command as CreateVectorizedFabricPieceCommand.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsCreateVectorizedFabricPieceCommand(this ActionRibbonCommand<ReferenceImageViewModel> command)
        {
            // Typed for ReferenceImageViewModel. The reference image is the command parameter, and
            // both vectorize commands share that type.
            command.LabelTranslationKey = "SingleShapeBox_NewVectorizedFabricPiece";
        }

        /// <summary>
        /// Init a command asCreateVectorizedMirroredFabricPieceCommand.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsCreateVectorizedMirroredFabricPieceCommand(this ActionRibbonCommand<ReferenceImageViewModel> command)
        {
            command.LabelTranslationKey = "SingleShapeBox_NewVectorizedMirroredFabricPiece";
        }

        /// <summary>
        /// InitAsCreateShapeElementOfColorUnderMousePositionCommand.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsCreateShapeElementOfColorUnderMousePositionCommand(this ActionRibbonCommand command)
        {
            // This uses the non-generic command, unlike the fabric piece vectorize commands, which
            // take a ReferenceImageViewModel.
            command.LabelTranslationKey = "SingleShapeBox_NewVectorizedShapeElement";
        }

        /// <summary>
        /// Init a command as delete background image command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsDeleteBackgroundImageCommand(this ActionRibbonCommand command)
        {
            // The label key is assigned before the Delete16 icons, as in the size delete commands.
            command.LabelTranslationKey = "SingleShapeBox_DeleteBackgroundImage";
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(32, 32);
        }

        /// <summary>
        /// Init a command as load background image command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsLoadBackgroundImageCommand(this ActionRibbonCommand command)
        {
            // Only the label key is set; the background image loader has no icon.
            command.LabelTranslationKey = "SingleShapeTypeViewModel_LoadBackgroundImage";
        }

        /// <summary>
        /// Init a command as edit image offset command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsEditImageOffsetCommand(this ActionRibbonCommand command)
        {
            // Only the label key is set for adjusting the background image offset.
            command.LabelTranslationKey = "SingleShapeTypeViewModel_BackgroundImage_AdjustOffsetCommand";
        }

        /// <summary>
        /// Init a command as create shape element of area under mouse position command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsCreateShapeElementOfAreaUnderMousePositionCommand(this ActionRibbonCommand command)
        {
            // Only the label key is set, so this entry shows as text only.
            command.LabelTranslationKey = "SingleShapeBox_NewVectorizedShapeElementOfRangeUnderMousePosition";
        }

        /// <summary>
        /// Init a command as a group grading points command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsGroupGradingPointsCommand(this ActionRibbonCommand command)
        {
            // Only a description key is set, with no header key. The screen tip has a body but no
            // title from this helper.
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolGroupGradingPoints";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolGroupGradingPoints_Tooltip";
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("GroupFactorLineAttrib16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("GroupFactorLineAttrib16").CreateBitmap(32, 32);
        }

        /// <summary>
        /// Init a command as a add grading point to group drawing tool command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsAddGradingPointsToGroupDrawingToolCommand(this ActionRibbonCommand command)
        {
            // All three grading-point group commands share the GroupFactorLineAttrib16 icon. They
            // are told apart only by their texts.
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolAddGradingPointsToGroup";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolAddGradingPointsToGroup_ToolTip";
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("GroupFactorLineAttrib16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("GroupFactorLineAttrib16").CreateBitmap(32, 32);
        }

        /// <summary>
        /// Init a command as remove grading point from group drawing tool command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsRemoveGradingPointsFromGroupsDrawingToolCommand(this ActionRibbonCommand command)
        {
            // This follows the same pattern as the other group commands: a label key, a
            // description key and the shared group icon.
            command.LabelTranslationKey = "ShapeGradingViewModel_DrawingToolRemoveGradingPointsFromGroups";
            command.ScreenTipDescriptionTranslationKey = "ShapeGradingViewModel_DrawingToolRemoveGradingPointsFromGroups_Tooltip";
            command.ImageSourceSmall = ImageLibrary.LoadVectorGraphic("GroupFactorLineAttrib16").CreateBitmap(16, 16);
            command.ImageSourceLarge = ImageLibrary.LoadVectorGraphic("GroupFactorLineAttrib16").CreateBitmap(32, 32);
        }

        /// <summary>
        /// Init a command as a CopyShapeElement command.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsCopyShapeElementCommand(this ActionRibbonCommand command)
        {
            // The label key is taken from the copy dimension action, so the two show the same
            // text.
            command.LabelTranslationKey = "CopyDimensionAction_CopyDimension";
            // Images are given as resource keys rather than built bitmaps. Turning these keys into
            // images is left to the command. Unlike the other commands, separate 16 and 32 assets
            // are named.
            command.ImageSourceSmallKey = "Copy16";
            command.ImageSourceLargeKey = "Copy32";
        }

        /// <summary>
        /// Init a command as PasteShapeElement.
        /// </summary>
        /// <param name="command"></param>
        internal static void InitAsPasteShapeElementCommand(this ActionRibbonCommand command)
        {
            // The paste label reuses the move tool's insert text key. The icons are again set by
            // resource key.
            command.LabelTranslationKey = "DrawingOptions_MoveTool_Insert";
            command.ImageSourceSmallKey = "Paste16";
            command.ImageSourceLargeKey = "Paste32";
        }
    }
}
