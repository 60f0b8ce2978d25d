using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// The outline of a shape element that the stepping info places the single shape's free marks on
/// (<c>SteppingInfoBusiness.GetFreeShapeMarkPositionsAndNames</c>). Implemented by nothing:
/// an element holds no outline.
/// </summary>
public interface IShapeOutline
{
    /// <summary>
    /// The outline's data: its solver and its tables.
    /// </summary>
    IShapeOutlineData DataSource { get; }
}

/// <summary>
/// The data of a shape outline (<see cref="IShapeOutline"/>).
/// </summary>
public interface IShapeOutlineData
{
    /// <summary>
    /// The position of a mark on the outline, solved from its position by grade.
    /// </summary>
    Position<double> ShapeSolver(bool standardShape, Position<double> shapeByGradePosition, object reference, out bool isValidEditPoint);

    /// <summary>
    /// The items of the outline's table of the given kind.
    /// </summary>
    IEnumerable<T> TableOf<T>(TableKind kind);
}
