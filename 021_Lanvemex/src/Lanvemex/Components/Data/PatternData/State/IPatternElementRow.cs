namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// A course row of a pattern element (the row model that the state data's paste,
    /// CopySelection, names): a course row is copied whole, with all its kinds and its visual row
    /// number. No row class implements it, so the paste takes every row by its needle and
    /// control data selection.
    /// </summary>
    public interface IPatternElementRow : IRowData
    {
        /// <summary>
        /// The visual row number of the course row.
        /// </summary>
        int RowNumberVisual { get; }
    }
}
