namespace Lanvemex.Components.Data.PatternData.PatternElement;

/// <summary>
/// Community (collection) of individual floating form infos.
/// </summary>
public interface IFloatingFormInfoCenter
{
    /// <summary>
    /// Gets or sets the fix point of the floating form info.
    /// </summary>
    Position<int> FixPoint { get; set; }

    /// <summary>
    /// Gets the <see cref="IFloatingFormInfoItem"/> item by the specified row and column index.
    /// </summary>
    /// <param name="rowIndex">The row index.</param>
    /// <param name="colIndex">The column index.</param>
    IFloatingFormInfoItem GetItem(int rowIndex, int colIndex);

    /// <summary>
    /// Inserts a row with the specified row-index
    /// </summary>
    /// <param name="index">The index.</param>
    void InsertRow(int index);    

    /// <summary>
    /// Sets the color information of the floating-form-info item.
    /// </summary>
    /// <param name="rowIndex">The row index.</param>
    /// <param name="colIndex">The column index.</param>
    /// /// <param name="shapeLineKey">The shape line key.</param>
    /// /// <param name="kind">The kind.</param>
    /// /// <param name="specialKey">The special key.</param> 
    void SetColor(int rowIndex, int colIndex, Key16 shapeLineKey, FloatingFormInfoItemSectionKind kind, Key16 specialKey);

    /// <summary>
    /// Removes the color information of the floating-form-info item.
    /// </summary>
    /// <param name="rowIndex">The row index.</param>
    /// <param name="colIndex">The column index.</param>
    void RemoveColor(int rowIndex, int colIndex);

    /// <summary>
    /// Sets the action information of the floating-form-info item.
    /// </summary>
    /// <param name="rowIndex">The row index.</param>
    /// <param name="colIndex">The column index.</param>
    /// /// <param name="shapeLineKey">The shape line key.</param>
    /// /// <param name="kind">The kind.</param>
    /// /// <param name="specialKey">The special key.</param> 
    void SetAction(int rowIndex, int colIndex, Key16 shapeLineKey, FloatingFormInfoItemSectionKind kind, Key16 specialKey);

    /// <summary>
    /// Removes the action information of the floating-form-info item.
    /// </summary>
    /// <param name="rowIndex">The row index.</param>
    /// <param name="colIndex">The column index.</param>
    void RemoveAction(int rowIndex, int colIndex);

    /// <summary>
    /// Sets the floating form symbols of the floating-form-info item.
    /// </summary>
    /// <param name="rowIndex">The row index.</param>
    /// <param name="colIndex">The column index.</param>
    /// /// <param name="shapeLineKey">The shape line key.</param>
    /// /// <param name="kind">The kind.</param>
    /// /// <param name="specialKey">The special key.</param> 
   void SetFormSymbol(int rowIndex, int colIndex, Key16 shapeLineKey, FloatingFormInfoItemSectionKind kind, Key16 specialKey);

   /// <summary>
   /// Sets the index of the row by key and kind.
   /// </summary>
   /// <param name="rowIndex">The row index.</param>
   /// <param name="colIndex">The column index.</param>
   /// /// <param name="kind">The kind.</param>
   /// /// <param name="specialKey">The special key.</param>
   /// /// <param name="index">The index.</param> 
   void SetFormSymbol(int rowIndex, int colIndex, FloatingFormInfoItemSectionKind kind, Key16 specialKey, ushort index);

    /// <summary>
    /// Removes the floating form symbols of the floating-form-info item.
    /// </summary>
    /// <param name="rowIndex">The row index.</param>
    /// <param name="colIndex">The column index.</param>
    void RemoveFormSymbol(int rowIndex, int colIndex);
}
