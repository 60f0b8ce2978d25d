using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Builds the search commands that the search parser (<see cref="SearchQueryParser"/>) runs:
    /// the command prefix, then terms of the form "Row(1)" or "Point(0)(0)", joined by And/Or in
    /// parentheses. Keys are written as their numbers, needle actions by name.
    /// </summary>
    internal sealed class SearchQueryBuilder : ISearchQueryBuilder
    {
        /// <summary>
        /// The seven characters heading every command (the output window drops seven before it
        /// hands a message's query to <see cref="ISearchQueryParser.SearchNd2"/>).
        /// </summary>
        internal const string CommandPrefix = "Search:";

        public string SearchRow(int rowIndex)
        {
            return CommandPrefix + Row(rowIndex);
        }

        public string SearchRows(int startRowIndex, int endRowIndex)
        {
            return CommandPrefix + Rows(startRowIndex, endRowIndex);
        }

        public string SearchPoint(int column, int rowIndex)
        {
            return CommandPrefix + "Point(" + column + ")(" + rowIndex + ")";
        }

        public string SearchRectangle(int lowerLeftColumn, int lowerLeftRowIndex, int upperRightColumn, int upperRightRowIndex)
        {
            return CommandPrefix + "Rectangle(" + lowerLeftColumn + ")(" + lowerLeftRowIndex + ")(" + upperRightColumn + ")(" + upperRightRowIndex + ")";
        }

        public string SearchColor(Key16 keyOfColor)
        {
            return CommandPrefix + "Color(" + keyOfColor.Key + ")";
        }

        public string SearchNeedleAction(NeedleActionId needleActionFront, NeedleActionId needleActionRear)
        {
            return CommandPrefix + "NeedleAction(" + needleActionFront + ")(" + needleActionRear + ")";
        }

        public string SearchSelectionFromPosition(int column, int rowIndex, bool useOrLogic = false, bool isRackingMode = false)
        {
            // Outside racking mode the columns count from 1; the parser counts from 0.
            int firstColumn = isRackingMode ? column : column - 1;
            return CommandPrefix + "Selection(" + firstColumn + ")(" + rowIndex + ")(" + (useOrLogic ? "Or" : "And") + ")(" + (isRackingMode ? 1 : 0) + ")";
        }

        public string SearchSelectionFromPosition(bool useOrLogic = false, bool isRackingMode = false)
        {
            return SearchSelectionFromPosition(isRackingMode ? 0 : 1, 0, useOrLogic, isRackingMode);
        }

        public string SearchJacquards(HashSet<FKey16> jacKeys, long startRow, long endRow)
        {
            string keys = "(" + string.Join(" Or ", jacKeys.Select(key => "(Jacquard(" + key.Key + "))")) + ")";
            return CommandPrefix + "(" + keys + " And " + Rows((int)startRow, (int)endRow) + ")";
        }

        private static string Row(int rowIndex)
        {
            return "Row(" + rowIndex + ")";
        }

        /// <summary>
        /// "((Row(0)) Or (Row(1)))": a range starting below row 0 is shifted to 0, and an end before
        /// the start searches the start row alone (the rows past the source rows find nothing).
        /// </summary>
        private static string Rows(int startRowIndex, int endRowIndex)
        {
            int start = startRowIndex < 0 ? 0 : startRowIndex;
            int end = endRowIndex < start ? start : endRowIndex;
            return "(" + string.Join(" Or ", Enumerable.Range(start, end - start + 1).Select(row => "(" + Row(row) + ")")) + ")";
        }
    }
}
