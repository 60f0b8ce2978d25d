using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Realizes the moving actions for the shapes and shapemarks of the shape.
    /// </summary>
    public interface IRearrangeBusiness
    {
        /// <summary>
        /// Changes z-Index so that the selected element will brought one step to the forward.
        /// </summary>
        void BringForward();

        /// <summary>
        /// Changes z-Index so that the selected element will brought directly in forward of the others.
        /// </summary>
        void BringToFront();

        /// <summary>
        /// Changes z-Index so that the selected element will bring one step to back.
        /// </summary>
        void SendBackward();

        /// <summary>
        /// Changes z-Index so that the selected element will bring directly in back of the others.
        /// </summary>
        void SentToBack();

        /// <summary>
        /// Gets the actual highest Z-Index on a shapeelement of the fabricpiece.
        /// This determines where a new ShapeElement which go to the front will be placed in sorting-order.
        /// </summary>
        /// <param name="fabricpiece">The fabricpiece.</param>
        /// <param name="shapeElementType">The shapemark.</param>
        /// <returns>Returns the new zIndex for an shapeelement to be placed in front.</returns>
        int GetNewFrontZIndexForShapeElement(ITableItemFabricPieceViewModel fabricpiece, Data.PatternData.Shape.ShapeElementType shapeElementType);

        /// <summary>
        /// Gets the actual lowest Z-Index on a shapeelement of the fabricpiece.
        /// This determines where a new ShapeElement which go to the back will be placed in sorting-order.
        /// </summary>
        /// <param name="fabricpiece">The fabricpiece.</param>
        /// <param name="shapeElementType">The type of the shape element.</param>
        /// <returns>Returns the new zIndex for an shapeelement to be placed in back.</returns>
        int GetNewBackZIndexForShapeElement(ITableItemFabricPieceViewModel fabricpiece, Data.PatternData.Shape.ShapeElementType shapeElementType);

        /// <summary>
        /// Gets the actual highest Z-Index on a shapemark of the fabricpiece.
        /// This determines where a new ShapeMark which go to the front will be placed in sorting-order.
        /// </summary>
        /// <param name="fabricpiece">The fabricpiece.</param>
        /// <returns>Returns the new zIndex for an shapemark to be placed in front.</returns>
        int GetNewFrontZIndexForShapeMark(ITableItemFabricPieceViewModel fabricpiece);

        /// <summary>
        /// Gets the actual highest Z-Index on a KnittingRange of the fabricpiece.
        /// This determines where a new ShapeMark which go to the front will be placed in sorting-order.
        /// </summary>
        /// <param name="fabricpiece">The fabricpiece.</param>
        /// <returns>Returns the new zIndex for an KnittingRange to be placed in front.</returns>
        int GetNewFrontZIndexForKnittingRange(ITableItemFabricPieceViewModel fabricpiece);

        /// <summary>
        /// Gets the Z-Index on a FadeOutKnittingRange which would be placed directly behind a placed BaseElement.
        /// It is necessary cause of this level we would insert the line between baseElement and Background.
        /// </summary>
        /// <returns>Returns the new zIndex for an KnittingRange to be placed in focus for language behavior.</returns>
        int GetZIndexForBaseElementFadeOutKnittingRange();

        /// <summary>
        /// Gets the Z-Index on a ShapeMark Is StartOrEnd.
        /// It is necessary cause of this level we are at the highest priority because it can be on other ShapeMarks.
        /// </summary>
        /// <returns>Returns the new zIndex for an Language prefernce Shapemark.</returns>
        int GetZIndexForShapemarkAtShapeLineStartOrEnd();
    }
}
