using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Editing operations for a single shape through its view models: grading points, mirroring,
    /// copying data across sizes, and line geometry.
    /// </summary>
    public interface ISingleShapeBusiness
    {
        /// <summary>
        /// Moves the given grading points and adjusts the shape lines accordingly.
        /// </summary>
        /// <param name="singleShapeVm">The ISingleShapeViewModel.</param>
        /// <param name="gradingPoints">List of points to move.</param>
        /// <param name="deltaInCmX">Relative x movement.</param>
        /// <param name="deltaInCmY">Relative y movement.</param>
        /// <param name="gpDepenendGpToIgnore">GradingPoint to ignore during update of dependent points.</param>
        /// <param name="ignoreUpdate">true if update checker for keybones should be ignored.</param>
        /// <param name="moveInsideGroup">if true the point can be moved inside a group of grading points.</param>
        void MoveGradingPoints(ISingleShapeViewModel singleShapeVm, IList<ITableItemGradingPointViewModel> gradingPoints, double deltaInCmX, double deltaInCmY, ITableItemGradingPointViewModel gpDepenendGpToIgnore = null, bool ignoreUpdate = false, bool moveInsideGroup = false);

        /// <summary>
        /// Copies the grading point properties from one to another.
        /// </summary>
        /// <param name="sourcePoint">Source point.</param>
        /// <param name="targetPoint">Target point.</param>
        /// <param name="targetSingleShapeItem">The target ISingleShape item.</param>
        void CopyPointPropertiesTo(ITableItemGradingPointViewModel sourcePoint, ITableItemGradingPointViewModel targetPoint, ISingleShapeViewModel targetSingleShapeItem);

        /// <summary>
        /// Copies the data from the source shape line to the mirrored or others size shape lines
        /// </summary>
        /// <param name="copyKind">What to copy</param>
        /// <param name="sourceShapeLine">The source shape line to copy</param>
        void CopyShapeLineDataToMirrorredSideOrToAllSizes(CopyShapeLineDataKind copyKind, ITableItemShapeLineViewModel sourceShapeLine);

        /// <summary>
        /// Copies the data from the source shapeMark to the mirrored and all the size shapeMark
        /// </summary>
        /// <param name="copyKind">What to copy</param>
        /// <param name="sourceShapeMark">The source shape mark to copy</param>
        void CopyShapeMarkDataToMirrorredSideOrToAllSizes(CopyShapeMarkDataKind copyKind, ITableItemShapeMarkViewModel sourceShapeMark);

        /// <summary>
        /// Creates a grading point at the given position.
        /// </summary>
        /// <param name="destShapeLine">Shape line on which the point should locate.</param>
        /// <param name="offsetLinearX">
        /// If ShapeType is Linear-X this is the offset within the ShapeLine to position the new
        /// GradingPoint. Negative value = from new line start to new line end.
        /// If ShapeType is Linear-Y this is the x coordinate of the global coordinate system.
        /// </param>
        /// <param name="offsetLinearY">
        /// If ShapeType is Linear-X this is the constant Y dimension (coordinate) of the new
        /// GradingPoint. Value must be between 0 (top) to 1 (bottom). Negative value = from new
        /// line start to new line end. If ShapeType is Linear-Y this is the offset within the
        /// ShapeLine to position the new GradingPoint. Negative value = from new line start to
        /// new line end.
        /// </param>
        /// <param name="insertMirrored">Indicates if corresponding grading point on the other shape element should be created.</param>
        /// <param name="shapeTypeControlId">optional parameter, by default Guid.Empty. Control Id for shape type ControlEdge{M|U},ControlWorkround{M|U}</param>
        /// <param name="gradingPointKey">optional key of the new grading point.</param>
        /// <param name="mirroredGradingPointKey">optional key of the new mirrored grading point.</param>
        /// <returns>The created <see cref="ITableItemGradingPointViewModel"/>,
        /// containing all necessary data like ShapeLine-, FP- and SignalRecord-Reference and Shapetype.</returns>
        ITableItemGradingPointViewModel CreateGradingPointForShapeLine(ITableItemShapeLineViewModel destShapeLine, double offsetLinearX, double offsetLinearY, bool insertMirrored, Guid shapeTypeControlId = default, Data.Key16 gradingPointKey = default, Data.Key16 mirroredGradingPointKey = default);

        /// <summary>
        /// Creates a grading point at the given position.
        /// </summary>
        /// <param name="singleShapeViewModel">Shape on which the point should locate.</param>
        /// <param name="offsetLinearX">
        /// If ShapeType is Linear-X this is the offset within the ShapeLine to position the new
        /// GradingPoint. Negative value = from new line start to new line end.
        /// If ShapeType is Linear-Y this is the x coordinate of the global coordinate system.
        /// </param>
        /// <param name="offsetLinearY">
        /// If ShapeType is Linear-X this is the constant Y dimension (coordinate) of the new
        /// GradingPoint. Value must be between 0 (top) to 1 (bottom). Negative value = from new
        /// line start to new line end. If ShapeType is Linear-Y this is the offset within the
        /// ShapeLine to position the new GradingPoint. Negative value = from new line start to
        /// new line end.
        /// </param>
        /// <param name="insertMirrored">Indicates if corresponding grading point on the other shape element should be created.</param>
        /// <returns>The created <see cref="ITableItemGradingPointViewModel"/>,
        /// containing all necessary data like ShapeLine-, FP- and SignalRecord-Reference and Shapetype.</returns>
        ITableItemGradingPointViewModel CreateGradingPointForShapeMark(ISingleShapeViewModel singleShapeViewModel, double offsetLinearX, double offsetLinearY, bool insertMirrored, MarkContentKind markContentKind);

        /// <summary>
        /// Gets the distance in cm between to grading points.
        /// </summary>
        /// <param name="singleShapeVm">The ISingleShapeViewModel.</param>
        /// <param name="startGradingPoint">The first grading point.</param>
        /// <param name="endGradingPoint">The second grading point.</param>
        /// <param name="horizontal">if <b>True</b> only horizontal distance will be calculated otherwise only vertical.</param>
        /// <returns>The distance between both points in cm.a.</returns>
        double GetDistanceInCm(ISingleShapeViewModel singleShapeVm, ITableItemGradingPointViewModel startGradingPoint, ITableItemGradingPointViewModel endGradingPoint, bool horizontal);

        /// <summary>
        /// Gets the width or height of a shape in Cm.
        /// </summary>
        /// <param name="shapeLineVm">The shape line.</param>
        /// <param name="horizontal">if true the vertical distance will be computed.</param>
        /// <returns>The width or height in Cm.</returns>
        double GetWidthOrHeightOfShapeLineInCm(ITableItemShapeLineViewModel shapeLineVm, bool horizontal);

        /// <summary>
        /// Get the shape line mirroed over origin
        /// </summary>
        /// <param name="masterShapeLine">The shape line</param>
        /// <returns>the mirrored shape line</returns>
        ITableItemShapeLineViewModel GetMirroredOverOriginShapeLine(ITableItemShapeLineViewModel masterShapeLine);

        /// <summary>
        /// Gets the shape mark mirroed over origin
        /// </summary>
        /// <param name="shapeMark">The shape mark</param>
        /// <returns>the mirrored shape mark</returns>
        ITableItemShapeMarkViewModel GetMirroredOverOriginShapeMarkVm(ITableItemShapeMarkViewModel shapeMark);

        /// <summary>
        /// True when the given shape line is the mirror of another line over the origin.
        /// </summary>
        bool IsShapeLineMirroredOverOrigin(ITableItemShapeLineViewModel masterShapeLine);

        /// <summary>
        /// True when the given shape mark is the mirror of another mark over the origin.
        /// </summary>
        bool IsShapeMarkMirroredOverOrigin(ITableItemShapeMarkViewModel shapeMark);

        /// <summary>
        /// Applies predefined step sublines, together with their base point positions, to the shape
        /// line; the pair holds the line objects as key and the integer positions as value.
        /// </summary>
        bool SetPredefinedStepSublinesAndBasePoints(ITableItemShapeLineViewModel shapeLine, KeyValuePair<IList<ILineObject>, IList<Data.Position<int>>> predefinedSteppings);

        /// <summary>
        /// Updates the shape lines of a single shape: their geometry (with a changed behavior), the
        /// dependent grading points and, where asked, their positions, after a grading point changed.
        /// </summary>
        void UpdateShapeLine(ISingleShapeViewModel singleShapeVm, bool behaviorChanged, bool updateDependencies, bool resetPositions, ITableItemGradingPointViewModel modifiedGradingPoint);

        /// <summary>
        /// Updates the geometry of the shape line after it is changed; behaviorChanged says whether
        /// its behavior changed as well as its values.
        /// </summary>
        void UpdateShapeLineGeometry(ITableItemShapeLineViewModel modifiedShapeLine, bool behaviorChanged);

        /// <summary>
        /// Calculates the percentual offset in comparison to max width
        /// </summary>
        /// <param name="shapeLine">The original shapeline of the shape</param>
        /// <returns>the percentual offset in comparison to max width</returns>
        double CalcPercentualBindOffWidth(ITableItemShapeLineViewModel shapeLine);

        /// <summary>
        /// Turns the step sublines of all shape elements into base point columns or back.
        /// </summary>
        void ConvertStepSublines(ISingleShapeViewModel singleShape, bool toBasePointColumns);

        /// <summary>
        /// Updates the caption of all grading point marks to match their coordinates due to added, removed or moved grading points
        /// </summary>
        /// <param name="singleShapeVm">The ISingleShapeViewModel.</param>
        void UpdateGradingPointMarks(ISingleShapeViewModel singleShapeVm);

        /// <summary>
        /// Returns the display name of the shape element of the given type in the given shape.
        /// </summary>
        string GetShapeElementName(ISingleShape singleShape, ShapeElementType shapeElementType);

        /// <summary>
        /// Grows gradingPoints in place with the points linked to them on one axis (horizontal
        /// when isHorizontal); points in gradingPointsToIgnore are never added, nor the members of
        /// group. The grading point grouping business scales a group with it.
        /// </summary>
        void AddDependentGradingPoints(ISingleShapeViewModel singleShapeVm, IList<ITableItemGradingPointViewModel> gradingPoints, bool isHorizontal, IList<ITableItemGradingPointViewModel> gradingPointsToIgnore, bool isRecursiveCall = false, ITableItemGradingPointGroupingViewModel group = null);

        /// <summary>
        /// Moves the given points by the deltas, without collecting their dependent points.
        /// </summary>
        void MoveGradingPointsBy(ISingleShapeViewModel singleShapeVm, IList<ITableItemGradingPointViewModel> gradingPoints, double deltaInCmX, double deltaInCmY, bool moveAttachments);

        /// <summary>
        /// The grading point at the other end of the shape line from the given one.
        /// </summary>
        ITableItemGradingPointViewModel GetOtherGradingPointOfLine(ITableItemShapeLineViewModel shapeLine, ITableItemGradingPointViewModel gradingPoint);

        /// <summary>
        /// Takes a shape newly added to its size into the fabric piece's shapes and calculates its lines.
        /// </summary>
        void InsertSingleShape(ISingleShapeViewModel singleShapeViewModel, bool behaviorChanged, bool updateDependencies);

        /// <summary>
        /// Turns the shape's elements with their fabric piece, from the old rotation angle to the piece's angle.
        /// </summary>
        void RotateGradingPointRelated(ISingleShapeViewModel singleShapeViewModel, int oldRotationAngle);

        /// <summary>
        /// Sets up a new element of a fabric piece with the piece's rotation and symmetry.
        /// </summary>
        void CreateShapeElement(IShapeElementViewModel newElementViewModel, bool isSymmetrical, int patternRotation);

        /// <summary>
        /// Calculates the lines of every element of the shape again after its position changed.
        /// </summary>
        void UpdateAllShapeElementOffsetLines(ISingleShapeViewModel singleShapeViewModel);
    }
}
