namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// Table item in print layout.
/// </summary>        
public interface IPrintItemTable : IPrintItemBase
{
    /// <summary>
    /// Gets the position where is column width is supposed to change.
    /// </summary>
    double[] ColumnWidthPositions { get; }

    /// <summary>
    /// Gets the position where is row height is supposed to change.
    /// </summary>
    double[] RowHeightPositions { get; }

    /// <summary>
    /// Cell content is raw bytes, and row and column index into the row and column positions.
    /// </summary>
    byte[] GetContent(int row, int column);

    /// <summary>
    /// Gets writable instance.
    /// </summary>
    /// <returns></returns>
    IPrintItemTableRw GetWritable();
}
