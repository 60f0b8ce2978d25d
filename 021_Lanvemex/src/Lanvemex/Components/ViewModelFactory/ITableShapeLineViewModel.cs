namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// View model of the shape line table.
    /// </summary>
    public interface ITableShapeLineViewModel : ITableRefBaseViewModel<ITableRefShapeLine, ITableItemRefShapeLine, ITableItemShapeLineViewModel>
    {

        /// <summary>
        /// Gets the lines of the shape's outer border: those of its base element.
        /// </summary>
        System.Collections.Generic.IEnumerable<ITableItemShapeLineViewModel> PerimeterShapeLines { get; }
    }
}
