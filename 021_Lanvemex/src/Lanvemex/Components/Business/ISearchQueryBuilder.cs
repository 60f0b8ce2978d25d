using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Builds search query strings for an ISearchInterpreter, such as "Row(1)" or "Point(0)(0)".
    /// Each method returns only a string and does not search the state itself. Row indices are
    /// 0-based. SearchRow and SearchPoint require indices inside the current region or state, while
    /// SearchRows clamps a range that exceeds the region. A range from 0 to 9 becomes ten Row terms
    /// joined by Or, so the query grows linearly with the number of rows. startRowIndex equal to
    /// endRowIndex searches a single row. Both selection queries require a selection that has
    /// already started. With isRackingMode true, columns count from zero and the search ends on the
    /// second-to-last selected column. Otherwise columns count from 1 and the search ends on the
    /// last selected column. useOrLogic switches the combination of selected cells to Or.
    /// SearchJacquards takes long row borders and a set of keys, so duplicate keys are collapsed
    /// before the query is built.
    /// </summary>
    [Guid("9FDF8941-0690-4CFD-9F55-75ED5A528CC1")]
    public interface ISearchQueryBuilder
    {
        /// <summary>
        /// Creates a query which can be used to search for a row.
        /// The row specified must exist in the attached IDesignState.
        /// </summary>
        /// <param name="rowIndex">The 0-based row index, which must be at least 0 and less than the row count of the current region.</param>
        /// <returns>A search command which can be processed by an ISearchInterpreter.</returns>
        /// <example>The method return value is of the form "Row(1)".</example>
        string SearchRow(int rowIndex);

        /// <summary>
        /// Creates a query which can be used to search for multiple rows.
        /// If the specified row range exceeds the size of the current region its boundaries are shifted so that they fit into this region.
        /// </summary>
        /// <param name="startRowIndex">The 0-based index of the first row that should be search, which must be at least 0 and less than the row count of the current region.</param>
        /// <param name="endRowIndex">The 0-based index of the last row that should be search, startRowIndex and endRowIndex can be the same to search for a single row.</param>
        /// <returns>A search command which can be processed by an ISearchInterpreter.</returns>
        /// <example>
        /// The method returns values like this one:
        /// "((Row(0)) Or (Row(1)) Or (Row(2)) Or (Row(3)) Or (Row(4)) Or (Row(5)) Or (Row(6)) Or (Row(7)) Or (Row(8)) Or (Row(9)))"
        /// </example>
        string SearchRows(int startRowIndex, int endRowIndex);

        /// <summary>
        /// Creates a query which can be used to search for a point in the knitting element.
        /// Rows and columns specified must lie inside the knitting element of the state.
        /// </summary>
        /// <param name="column">The column in the state, which must be at least 0 and less than ColumnCount</param>
        /// <param name="rowIndex">The 0-based row index in the state, which must be at least 0 and less than RowCount.</param>
        /// <returns>A search command which can be processed by an ISearchInterpreter.</returns>
        /// <example>The method returns values like "Point(0)(0)".</example>
        string SearchPoint(int column, int rowIndex);

        /// <summary>
        /// Creates a query which can be used to search for rectangle shapes in the knitting element.
        /// Rows and columns specified must lie inside the state.
        /// </summary>
        /// <param name="lowerLeftColumn">The column in the state.</param>
        /// <param name="lowerLeftRowIndex">The 0-based row index.</param>
        /// <param name="upperRightColumn">The 2nd column.</param>
        /// <param name="upperRightRowIndex">The 0-based row index.</param>
        /// <returns>A search command which can be processed by an ISearchInterpreter.</returns>
        string SearchRectangle(int lowerLeftColumn, int lowerLeftRowIndex, int upperRightColumn, int upperRightRowIndex);

        /// <summary>
        /// Creates a query which can be used to search for specific color values. Colors must be passed as Key16 objects.
        /// </summary>
        /// <param name="keyOfColor">The key of the color to search for</param>
        /// <returns>A search command which can be processed by an ISearchInterpreter.</returns>
        string SearchColor(Key16 keyOfColor);

        /// <summary>
        /// Creates a query which can be used to search for colors that are separated in front and rear needle action.
        /// </summary>
        /// <param name="needleActionFront">The needle action id of the front needle bed.</param>
        /// <param name="needleActionRear">The needle action id of the rear needle bed.</param>
        /// <returns>A search command which can be processed by an ISearchInterpreter.</returns>
        string SearchNeedleAction(NeedleActionId needleActionFront, NeedleActionId needleActionRear);

        /// <summary>
        /// Creates a query which can be used to search for the selection just started, based on the given position.
        /// Rows and columns specified must lie inside the state and the selection must have started already.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="rowIndex">The 0-based row index.</param>
        /// <param name="useOrLogic">Whether or logic is used.</param>
        /// <param name="isRackingMode">if set to <c>true</c> then the column position start from zero and the search ends on the 2nd to the last selected column, if set to false then the column start at 1 and the search ends on the last selected column.</param>
        /// <returns>
        /// A search command which can be processed by an ISearchInterpreter.
        /// </returns>
        string SearchSelectionFromPosition(int column, int rowIndex, bool useOrLogic = false, bool isRackingMode = false);

        /// <summary>
        /// Creates a query which can be used to search for the selection just started.
        /// Requires that a selection has started already.
        /// </summary>
        /// <param name="useOrLogic">Whether or logic is used.</param>
        /// <param name="isRackingMode">if set to <c>true</c> then the column position start from zero and the search ends on the 2nd to the last selected column, if set to false then the column start at 1 and the search ends on the last selected column.</param>
        /// <returns>A search command which can be processed by an ISearchInterpreter.</returns>
        string SearchSelectionFromPosition(bool useOrLogic = false, bool isRackingMode = false);

        /// <summary>
        /// Creates a query which can be used to search for jacquards state over some rows.
        /// </summary>
        /// <param name="jacKeys">A list of Jacquards keys</param>
        /// <param name="startRow">The lower row border.</param>
        /// <param name="endRow">The upper row border.</param>
        /// <returns>A search command which can be processed by an ISearchInterpreter.</returns>
        string SearchJacquards(
            System.Collections.Generic.HashSet<Data.FKey16> jacKeys, long startRow, long endRow);
    }
}
