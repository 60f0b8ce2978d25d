namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// Table item in print layout.
/// </summary>        
public interface IPrintItemTableRw : IPrintItemBaseRw
{
    /// <summary>
    /// Gets or sets the column width positions.
    /// </summary>
    double[] ColumnWidthPositions { get; set; }

    /// <summary>
    /// Gets or sets the row height positions.
    /// </summary>
    double[] RowHeightPositions { get; set; }

    /// <summary>
    /// Adds a column at the right side at position of row 0.
    /// </summary>
    void AddColumn();

    /// <summary>
    /// Removes the right most column.
    /// </summary>
    void RemoveColumn();

    /// <summary>
    /// Adds the row at the bottom at position of column 0.
    /// </summary>
    void AddRow();

    /// <summary>
    /// Removes last row.
    /// </summary>
    void RemoveRow();

    /// <summary>
    /// Gets the content of the specified cell.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <param name="column">The column.</param>
    byte[] GetContent(int row, int column);

    /// <summary>
    /// Sets the content of specified cell.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <param name="column">The column.</param>
    /// <param name="newContent">The new content.</param>
    void SetContent(int row, int column, byte[] newContent);
}
