using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The Guid attribute gives the interface a stable identity for COM interop, so changing it
    /// would break anything bound to the existing value; the Singleton attribute marks it for a
    /// single shared instance.
    /// </summary>
    [Guid("3AC9ADBC-469C-4929-B3FE-19475455CD0E")]
    [Singleton]
    public interface IShapeLines : IShapeLinesBase
    {
        /// <summary>
        /// Gets mainline type, narrowing type and multi step narrowing spike type for the given LineFunction.
        /// </summary>
        /// <param name="value">shape line function.</param>
        /// <param name="mainLineType">returns the <see cref="ShapeMainLineType"/>.</param>
        /// <param name="narrowingType">returns the <see cref="ShapeNarrowingType"/>.</param>
        /// <param name="multiStepNarrowingSpikeType">returns the <see cref="ShapeMultiStepSpikeType"/>.</param>
        /// <param name="wideningType">returns the <see cref="ShapeWideningType"/>.</param>
        void GetMainLineType(ShapeLineFunction value, ref ShapeMainLineType mainLineType, ref ShapeNarrowingType narrowingType, ref ShapeMultiStepSpikeType multiStepNarrowingSpikeType, ref ShapeWideningType wideningType);

        /// <summary>
        /// Gets the key next to the given line or node key at the shape element's node intersection:
        /// from a line its node, from a node the next line; Key16.Empty where there is none.
        /// </summary>
        Key16 GetTerminalKey(ITableRefShapeLine shapeLineTable, Key16 shapeElementKey, Key16 key, bool isStart);

        /// <summary>
        /// Gets the shape line function for the given parameters
        /// </summary>
        /// <param name="mainLineType">The main line type.</param>
        /// <param name="multiStepNarrowingSpikeType">The multi step spike type.</param>
        /// <param name="isMultiStep">Is given shape line a multi step object?</param>
        /// <returns>The <see cref="ShapeLineFunction"/>.</returns>
        ShapeLineFunction GetShapeLineFunction(ShapeMainLineType mainLineType, ShapeMultiStepSpikeType multiStepNarrowingSpikeType, bool isMultiStep);

        /// <summary>
        /// Inserts a main line into injected ShapeLineTable.
        /// </summary>
        /// <param name="shapeElement">ShapeElement containing table the new line to insert.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to insert the new line.</param>
        /// <param name="lineLocation">Defines at which position the main line should be insert. This could be
        /// top (shortest side) or bottom (longest side).</param>
        /// <param name="insertMirrored">Indicates if the line will be inserted on other side of selected shape and if it will
        /// be constructed mirrored.</param>
        /// <returns>The <see cref="Data.Key16"/> of the inserted line.</returns>
        Key16 InsertMainLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 currentLineKey, bool afterCurrent, LineLocation lineLocation, bool insertMirrored);

        /// <summary>
        /// Inserts a sublines.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the new line to insert.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to insert the new line.</param>
        /// <param name="currentLine">Key of Reference line which should be the parent main line.</param>
        /// <param name="afterCurrent">Indicates if new line should be insert after current reference line.</param>
        /// <param name="insertMirrored">Indicates if the line will be inserted on other side of selected shape and if it will
        /// be constructed mirrored.</param>
        /// <returns><b>True</b> when operation was successful performed.</returns>
        bool InsertSubLine(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 currentLine, bool afterCurrent, bool insertMirrored);

        /// <summary>
        /// Gets the sub lines for the given main line. (e.g. PS lines)
        /// </summary>
        /// <param name="shapeLineTable">ShapeLineTable where to look for attached lines.</param>
        /// <param name="shapeElement">Shape element</param>
        /// <param name="line">Key of Reference Line which should be main line.</param>
        /// <returns>A sequence of <see cref="Key16"/> as subline ids.</returns>
        IEnumerable<Key16> GetSubLines(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 line);

        /// <summary>
        /// Removes the specified line including sublines and mirrored line if existing.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the line to remove.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to remove the line.</param>
        /// <param name="line">Key of Reference Line which should be main or mirrored line.</param>
        /// <param name="updateMainLineCoordinates">If true the coordinates of mainline will be corrected (recalculated) after sublines removing (default = true).</param>
        /// <returns><b>True</b> when operation was successful performed.</returns>
        bool RemoveLine(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line, bool updateMainLineCoordinates = true);

        /// <summary>
        /// Removes the lines contained in the given line key list including sublines and mirrored line if existing.
        /// Group main lines will be ungrouped.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the lines to remove.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to remove the line.</param>
        /// <param name="lines">Key list of Reference Lines which should be main or mirrored line.</param>
        /// <returns><b>True</b> when operation was successful performed.</returns>
        bool RemoveLines(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, IList<Key16> lines);

        /// <summary>
        /// Removes the specified line sublines.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the line to remove.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to remove the line.</param>
        /// <param name="mainLine">Key of Reference Line which should be main line.</param>
        /// <param name="updateMainCoordinates">It TRUE the mainline coordinates will be recalculated.</param>
        /// <returns><b>True</b> when operation was successful performed.</returns>
        bool RemoveSubLines(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 mainLine, bool updateMainCoordinates = true);

        /// <summary>
        /// Mirror the lines defined by the injected ISingleShape and the parameter ShapeLines.
        /// </summary>
        /// <param name="shapeElement">ShapeElement containing table the line to mirror.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to mirror the line.</param>
        /// <param name="preserveLeft">Indicates if the left shape side (origin to the left) should be
        /// preserved and mirrored to right. (True).</param>
        /// <returns><b>True</b> when operation was successful performed.</returns>
        bool MirrorLines(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, bool preserveLeft);

        /// <summary>
        /// Copies defined attributes to mirrored line.
        /// </summary>
        /// <param name="shapeElement">ShapeElement containing table the line is contained.</param>
        /// <param name="shapeLineTable">ShapeLineTable containing the line.</param>
        /// <param name="srcKey">key of source ShapeLine.</param>
        /// <returns><b>True</b> if operation were performed successfully.</returns>
        bool CopyAttributesToMirroredLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 srcKey);

        /// <summary>
        /// Copies defined attributes to defined line.
        /// </summary>
        /// <param name="shapeElement">ShapeElement containing table the line is contained.</param>
        /// <param name="shapeLineTable">ShapeLineTable containing the line.</param>
        /// <param name="srcKey">key of source ShapeLine.</param>
        /// <param name="destKey">key of destination ShapeLine.</param>
        /// <returns><b>True</b> if operation were performed successfully.</returns>
        bool CopyAttributesOfToLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 srcKey, Key16 destKey);

        /// <summary>
        /// Groups the lines defined by the injected ISingleShape and the parameter ShapeLines.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the lines they belongs to.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to group the lines.</param>
        /// <param name="lines">Shape lines.</param>
        /// <returns><b>True</b> when operation was successful performed.</returns>
        bool Group(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, IList<Key16> lines);

        /// <summary>
        /// Ungroups the lines defined by the injected ISingleShape and the parameter ShapeLines.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the lines they belongs to.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to ungroup the lines.</param>
        /// <param name="lines">Shape lines.</param>
        /// <returns><b>True</b> when operation was successful performed.</returns>
        bool Ungroup(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, IList<Key16> lines);

        /// <summary>
        /// Breaks up the groups that contain the given lines, so the grouped lines again stand on
        /// their own in the shape line table.
        /// </summary>
        bool DecomposeGroups(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, IList<Key16> lines);

        /// <summary>
        /// Tells whether the given lines can have their groups decomposed, without changing the
        /// table; call it before DecomposeGroups.
        /// </summary>
        bool CheckIfDecomposingOfGroupsIsPossible(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, IList<Key16> lines);

        /// <summary>
        /// Updates the group factors if the GroupLineFactor is not equal to the number of the lines in the group.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the line they belongs to.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to ungroup the lines.</param>
        /// <param name="line">Shape line of the group.</param>
        bool UpdateGroupFactor(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line);

        /// <summary>
        /// Calculates the coordinates of the given shape line. This when either the position or the length or both changed.
        /// Also the arc parameters (radius,..) must be set correctly.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">The shape element.</param>
        /// <param name="shapeLineTable">The shape line table.</param>
        /// <param name="line">The line.</param>
        /// <param name="coordinateType">The base coordinate type to be used for the calculation of the position of the other coordinates.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns><b>True</b> when operation was successful performed.</returns>
        bool CalculateCoordinates(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line, CoordinateType coordinateType, IShapeLineParameter parameter = null);

        /// <summary>
        /// Updates the line function.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the line they belongs to.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to update the line.</param>
        /// <param name="line">Key of line which function should be updated.</param>
        /// <param name="directToShapeLineTable">When true changes are effected directly.
        /// This means that the corresponding ShapeLine item will be updated.</param>
        /// <param name="parameter">Passing additional information which are required.</param>
        /// <returns><b>True</b> when operation was successful performed.</returns>
        bool UpdateLineFunction(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line, bool directToShapeLineTable, IShapeLineParameter parameter = null);

        /// <summary>
        /// Updates the type of the line function.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the line they belongs to.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to update the line.</param>
        /// <param name="line">Key of line which function should be updated.</param>
        /// <param name="directToShapeLineTable">When true changes are effected directly.
        /// This means that the corresponding ShapeLine item will be updated.</param>
        /// <param name="isClockwiseTurning">true if shape is clockwise turning.</param>
        /// <param name="parameter">Passing additional information which are required.</param>
        /// <returns><b>True</b> when operation was successful performed.</returns>
        bool UpdateLineFunction(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 line, bool directToShapeLineTable, bool isClockwiseTurning, IShapeLineParameter parameter = null);

        /// <summary>
        /// Updates the stitch density.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to update the stitch density.</param>
        /// <returns>A task.</returns>
        Task UpdateStitchDensityAsync(ISingleShape singleShape, ITableRefShapeLine shapeLineTable);

        /// <summary>
        /// Converts the given shape line to and from hand knitting.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the line they belongs to.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to update the line.</param>
        /// <param name="mainLineKey">Key of line which function should be updated.</param>
        void ShapeLineToHandKnitting(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 mainLineKey);

        /// <summary>
        /// Creates the hand knitting shape line.
        /// The method can be used for creating a corresponding hand knitting
        /// shape line for the omitted height line. If insertPosKey is not
        /// valid, the line is inserted at the end of the collection.
        /// Otherwise it is inserted before/after the insert position line.
        /// </summary>
        /// <param name="shapeElement">ShapeElement containing table the line they belongs to.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to update the line.</param>
        /// <param name="keyOfMaster">master line key, defining the size corresponding to the hand knitting line.</param>
        /// <param name="insertAfter">true, if hand knitting line has to be inserted after inserPosKey.</param>
        /// <param name="insertPosKey">insert position key.</param>
        /// <returns>key of the created hand knitting line.</returns>
        Key16 CreateHandKnittingShapeLineForOmittedHeight(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 keyOfMaster, bool insertAfter, Key16 insertPosKey);

        /// <summary>
        /// Converts the given main shape line with stepping to the sub shape line.
        /// Returns the created sub shape line.
        /// </summary>
        /// <param name="shapeElement">ShapeElement containing table the line they belongs to.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to update the line.</param>
        /// <param name="mainLineKey">Key of line which function should be updated.</param>
        /// <param name="insertAfter">if true the new item will be inserted after reference line otherwise before.</param>
        /// <param name="insertPosKey">key of reference line.</param>
        /// <returns>key of created sub line.</returns>
        Key16 ConvertMainLineSteppingToSubLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 mainLineKey, bool insertAfter, Key16 insertPosKey);

        /// <summary>
        /// Converts the given shape line from hand knitting to non hand knitting.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the line they belongs to.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to update the line.</param>
        /// <param name="mainLineKey">Key of line which function should be updated.</param>
        void ShapeLineToNotHandKnitting(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 mainLineKey);

        /// <summary>
        /// Updates the hi values for a user defined line (step size = 1).
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the line they belongs to.</param>
        /// <param name="shapeLineTable">ShapeLineTable where to update the line.</param>
        /// <param name="mainLineKey">Key of main line (user defined).</param>
        void UpdateHandKnittingForUserDefinedLine(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 mainLineKey);

        /// <summary>
        /// Copies mark properties to mirrored shape line.
        /// </summary>
        /// <param name="shapeElement">ShapeElement containing table the shape lines they belongs to.</param>
        /// <param name="shapeLineTable">ShapeLineTable where the original line and the new mirrored line sits.</param>
        /// <param name="keyOfShapeLine">Key of main line (user defined).</param>
        /// <returns>key of created mirrored shape line.</returns>
        Key16 CopyMarksToMirroredShapeLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 keyOfShapeLine);

        /// <summary>
        /// Copies mark properties to mirrored shape line.
        /// </summary>
        /// <param name="shapeElement">ShapeElement containing table the shape lines they belongs to.</param>
        /// <param name="shapeLineTable">ShapeLineTable where the original line and the new mirrored line sits.</param>
        /// <param name="keyOfShapeLine">Key of main line (user defined).</param>
        /// <param name="mirroredShapeLineKey">Key of mirrored shape line.</param>
        /// <returns>key of created mirrored shape line.</returns>
        Key16 CopyMarksToMirroredShapeLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 keyOfShapeLine, Key16 mirroredShapeLineKey);

        /// <summary>
        /// Gets the left base line. This is the line where CoordinateType is Global and MainLineType is
        /// not start.
        /// </summary>
        /// <param name="shapeElement">The shape element.</param>
        /// <param name="shapeLineTable">ShapeLine table.</param>
        /// <returns>Left base line.</returns>
        ITableItemRefShapeLine GetLeftBaseLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable);

        /// <summary>
        /// Gets the right base line. This is the line where CoordinateType is Global and MainLineType is
        /// not start.
        /// </summary>
        /// <param name="shapeElement">The shape element.</param>
        /// <param name="shapeLineTable">ShapeLine table.</param>
        /// <returns>Right base line.</returns>
        ITableItemRefShapeLine GetRightBaseLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable);

        /// <summary>
        /// Gets the last line at the given ShapeLocation including possible sub lines. Only main lines
        /// will be taken.
        /// </summary>
        /// <param name="shapeElement">The shape element.</param>
        /// <param name="shapeLineTable">ShapeLine table.</param>
        /// <param name="location">Location of ShapeLine.</param>
        /// <param name="suppressSubLines">true = sub lines are taken into account (default).</param>
        /// <returns>Last line.</returns>
        ITableItemRefShapeLine GetLastLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, LineLocation location, bool suppressSubLines = true);

        /// <summary>
        /// Gets the first line at the given ShapeLocation. Only main lines will be taken.
        /// </summary>
        /// <param name="shapeElement">The shape element.</param>
        /// <param name="shapeLineTable">ShapeLine table.</param>
        /// <param name="location">Location of ShapeLine.</param>
        /// <param name="suppressSubLines">true = sub lines are taken into account (default).</param>
        /// <returns>First parent line.</returns>
        ITableItemRefShapeLine GetFirstLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, LineLocation location, bool suppressSubLines = true);

        /// <summary>
        /// Gets the shape line parameter.
        /// </summary>
        /// <returns>The <see cref="IShapeLineParameter"/>.</returns>
        IShapeLineParameter GetShapeLineParameter(ISingleShape singleShape, IShapeElement shapeElement, ITableItemRefShapeLine shapeLine);

        /// <summary>
        /// Gets the shape line parameter for curved line type.
        /// </summary>
        /// <param name="shapeLine">The shape line.</param>
        /// <returns>
        /// The curve parameter.
        /// </returns>
        LineObjectCurveParameter GetShapeLineCurveParameter(ITableItemRefShapeLine shapeLine);

        /// <summary>
        /// Calculates the curve (segmentation) based on the LineObject.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">The shape element.</param>
        /// <param name="shapeLineTable">Table ShapeLine table.</param>
        /// <param name="mainLine">The main line.</param>
        /// <param name="curveType">Type of curve (flat, right or left).</param>
        /// <param name="parameter">Additional shape line line parameter.</param>
        /// <returns><b>True</b> when operation was successful performed.</returns>
        bool CalculateCurve(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 mainLine, ShapeCurveType curveType, IShapeLineParameter parameter = null, CoordinateType? baseCoordinates = null);

        /// <summary>
        /// Gets the key of parent line. This can be a main line or a sub line.
        /// </summary>
        /// <param name="shapeLineTable">ShapeLine table.</param>
        /// <param name="shapeElement">The shape element.</param>
        /// <param name="line">Parent line key.</param>
        /// <param name="onlyMain">if true only parent line is taken into account, else even subline is accepted (default).</param>
        /// <returns>Key of the next parent line.</returns>
        Key16 GetNextLine(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 line, bool onlyMain = false);

        /// <summary>
        /// Gets the key of previous parent line. This can be a main line or a sub line.
        /// </summary>
        /// <param name="shapeLineTable">ShapeLine table.</param>
        /// <param name="shapeElement">The shape element.</param>
        /// <param name="line">Parent line key.</param>
        /// <param name="onlyMain">if true only parent line is taken into account, else even subline is accepted (default).</param>
        /// <returns>Key of the previous parent line.</returns>
        Key16 GetPreviousLine(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 line, bool onlyMain = false);

        /// <summary>
        /// Gets the key of the line that mirrors the given line on the other half of the shape
        /// element (the single shape business mirrors lines that are no step lines through it).
        /// </summary>
        Key16 FindMirroredShapeLine(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 line, bool onlyMain);

        /// <summary>
        /// Gets the key of the mirrored base point of a step line: the line on the other half of the
        /// shape element through which the step line is mirrored.
        /// </summary>
        Key16 FindMirroredBasePoint(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 line, bool onlyMain);

        /// <summary>
        /// Adds new shape parts to the given direct and corresponding mirrored mainline.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the line and its subline. It must be the same as the one for the mirrored line.</param>
        /// <param name="shapeLineTable">ShapeLineTable of the ShapeElement.</param>
        /// <param name="mainLine">Line for direct subline insertion.</param>
        /// <param name="shapeParts">List of new shape parts.</param>
        /// <param name="mirroredLine">Line for mirrored subline insertion.</param>
        /// <param name="shapeLineParameter">Shape line parameter used for curve lines (<see cref="LineObjectCurveParameter"/>).</param>
        /// <param name="reuseExistingSubLines">Indicates if already existing subline should be reused.
        /// If false, then the existing subline is removed and new are created.</param>
        void AddShapeParts(
           ISingleShape singleShape,
           IShapeElement shapeElement,
           ITableRefShapeLine shapeLineTable,
           Key16 mainLine,
           IEnumerable<IShapePart> shapeParts,
           Key16 mirroredLine,
           IShapeLineParameter shapeLineParameter = null,
           bool reuseExistingSubLines = false);

        /// <summary>
        /// Adds new shape parts to the given direct and corresponding mirrored mainline.
        /// </summary>
        /// <remarks>
        /// The main difference to the AddShapeParts(...) methods is the order of processing of the
        /// sub lines. In this version the shape parts respectively the sub lines are assigned to the
        /// main lines in right direction.
        /// </remarks>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the line and its subline. It must be the same as the one for the mirrored line.</param>
        /// <param name="shapeLineTable">ShapeLineTable of the ShapeElement.</param>
        /// <param name="mainLine">Line for direct subline insertion.</param>
        /// <param name="shapeParts">List of new shape parts.</param>
        /// <param name="mirroredLine">Line for mirrored subline insertion.</param>
        /// <param name="isClockwiseTurning">if true th shape is clockwise turning, else anti clockwise turning.</param>
        /// <param name="shapeLineParameter">Shape line parameter used for curve lines (<see cref="LineObjectCurveParameter"/>).</param>
        /// <param name="reuseExistingSubLines">Indicates if already existing subline should be reused.
        /// If false, then the existing subline is removed and new are created.</param>
        void AddShapeParts(
            ISingleShape singleShape,
            IShapeElement shapeElement,
            ITableRefShapeLine shapeLineTable,
            Key16 mainLine,
            IEnumerable<IShapePart> shapeParts,
            Key16 mirroredLine,
            bool isClockwiseTurning,
            IShapeLineParameter shapeLineParameter = null,
            bool reuseExistingSubLines = false);

        /// <summary>
        /// Adds new predefined sub lines to the given direct and corresponding mirrored main line.
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape.</param>
        /// <param name="shapeElement">ShapeElement containing table the line and its subline. It must be the same as the one for the mirrored line.</param>
        /// <param name="shapeLineTable">ShapeLineTable of the ShapeElement.</param>
        /// <param name="mainLine">Line for direct subline insertion.</param>
        /// <param name="lineObjects">List of new shape parts.</param>
        /// <param name="mirroredLine">Line for mirrored subline insertion.</param>
        /// <param name="isClockwiseTurning">if true th shape is clockwise turning, else anti clockwise turning.</param>
        /// <param name="shapeLineParameter">Shape line parameter used for curve lines (<see cref="LineObjectCurveParameter"/>).</param>
        void AddPresetSteppingSubLines(
        ISingleShape singleShape,
        IShapeElement shapeElement,
        ITableRefShapeLine shapeLineTable,
        Key16 mainLine,
        IEnumerable<ILineObject> lineObjects,
        Key16 mirroredLine,
        bool isClockwiseTurning,
        IShapeLineParameter shapeLineParameter = null);

        /// <summary>
        /// Special method for enabling to set a shape part from an arc to a curve.
        /// At the endpoint of the curve two new shape lines will be created.
        /// </summary>
        /// <param name="shapeLineTable">The shape line table.</param>
        /// <param name="shapeLine">The shape line.</param>
        /// <param name="curveType">Type of the curve.</param>
        /// <param name="directToShapeLineTable">false = shape line corrections will be done to TmpShapeLine.</param>
        void SetMainlineToCurveStart(ITableRefShapeLine shapeLineTable, ITableItemRefShapeLine shapeLine, ShapeCurveType curveType, bool directToShapeLineTable = false);

        /// <summary>
        /// Sets mainline coordinates, radius and line object from given line object.
        /// </summary>
        /// <param name="shapeLineTable">The shape line table.</param>
        /// <param name="shapeLine">The shape line.</param>
        /// <param name="lineObject">Line object which contains coordinates and curve parameters.</param>
        /// <param name="withoutChangingLineFunction">when true changes of ShapeLine of the line (line function) are not allowed.</param>
        /// <param name="directToShapeLineTable">When true changes are not done in temporary ShapeLine table directly in the ShapeLine table.</param>
        void SetMainlineFromLineObject(ITableRefShapeLine shapeLineTable, ITableItemRefShapeLine shapeLine, ILineObject lineObject, bool withoutChangingLineFunction = false, bool directToShapeLineTable = false, CoordinateType? baseCoordinates = null);

        /// <summary>
        /// Gets shape line keys that have an anchor
        /// </summary>
        /// <param name="singleShape">The parent ISingleShape</param>
        /// <param name="shapeLineTable">The shape line table</param>
        /// <param name="linesToCheck">List of lines to check for an anchor, otherwise take all line from ze shape element</param>
        /// <returns>Returns a Hashset for O(1) of shape line keys</returns>
        HashSet<Key16> GetShapeLinesWithAnchor(ISingleShape singleShape, ITableRefShapeLine shapeLineTable, IList<Key16> linesToCheck = null);

        /// <summary>
        /// Sets the line function for all lines in the shape element
        /// </summary>
        /// <param name="shapeLineTable">The shape line table</param>
        /// <param name="shapeElement">The shape element</param>
        void SetLineFunctionsForAllLinesInShapeElement(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement);

        /// <summary>
        /// Sets the line function for the given shape line
        /// </summary>
        /// <param name="shapeElement">The shape element</param>
        /// <param name="shapeLineTable">The shape line table</param>
        /// <param name="shapeLine">The shape line</param>
        /// <param name="maxNarrowingStep">The max narrowing value. <see cref="Lanvemex.Components.Data.PatternData.Shape.ShapeNarrowingType"/></param>
        void SetLineFunction(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, ITableItemRefShapeLine shapeLine, int maxNarrowingStep = 3);

        /// <summary>
        /// Sets the line function for the given shape line
        /// </summary>
        /// <param name="isClockwiseTurning">If true and the shapeline is of the MainLineType.VerticalEnd its value will be set to on the other side</param>
        /// <param name="shapeElement">The shape element</param>
        /// <param name="shapeLineTable">The shape line table</param>
        /// <param name="shapeLine">The shape line</param>
        /// <param name="maxNarrowingStep">The max narrowing value. <see cref="Lanvemex.Components.Data.PatternData.Shape.ShapeNarrowingType"/></param>
        void SetLineFunction(bool isClockwiseTurning, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, ITableItemRefShapeLine shapeLine, int maxNarrowingStep = 3);

        /// <summary>
        /// Gets the key of the line the given line of the shape element begins at (its reference
        /// line, which the stepping info compares the line's symmetry with); Key16.Empty where
        /// there is none.
        /// </summary>
        Key16 GetBeginRefShapeLine(ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 lineKey, bool isStart);

        /// <summary>
        /// Gets the shape element's left cutting line, null where it has none.
        /// </summary>
        ITableItemRefShapeLine CuttingLineOfShapeLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable);

        /// <summary>
        /// Gets the shape element's right cutting line, null where it has none.
        /// </summary>
        ITableItemRefShapeLine RightCuttingLineOfShapeLine(IShapeElement shapeElement, ITableRefShapeLine shapeLineTable);

        /// <summary>
        /// Turns a step sub line into a base point column of its line (the single shape business's
        /// ConvertStepSublines); false where it isn't turned.
        /// </summary>
        bool SetSublineToBasePointColumn(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 subLine);

        /// <summary>
        /// Turns a base point column back into a step sub line; false where it isn't turned.
        /// </summary>
        bool SetBasePointColumnToSubline(ISingleShape singleShape, IShapeElement shapeElement, ITableRefShapeLine shapeLineTable, Key16 subLine);
    }
}
