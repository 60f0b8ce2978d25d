namespace Lanvemex.Components.Business.Drawing
{
    /// <summary>
    /// The tool that deletes needles; its options control and the return to the tool used before
    /// it know it by its type.
    /// </summary>
    public interface IDrawingDeleteNeedle : IDrawing
    {
    }

    /// <summary>
    /// The tool that deletes rows; known by its type like the needle delete tool.
    /// </summary>
    public interface IDrawingDeleteRow : IDrawing
    {
    }

    /// <summary>
    /// The filling tool that fills along a line; it shares the options of the filling tool.
    /// </summary>
    public interface IDrawingFillingLine : IDrawingFilling
    {
    }

    /// <summary>
    /// The tool that moves a drawn shape; its options control knows it by its type.
    /// </summary>
    public interface IDrawingMoveShape : IDrawing
    {
    }
}
