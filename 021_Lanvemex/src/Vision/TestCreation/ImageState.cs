using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace Vision.TestCreation
{
    /// <summary>
    /// What the test creation's interaction manager works on: a state's rows, the selection they
    /// hold as one bit array (a row each; a column each needle and, last, the row's control data
    /// column), the search's current hit, mode and direction, the context of the search and the
    /// positions of a multi-selection.
    /// </summary>
    internal sealed class ImageState
    {
        internal ImageState(IStateDataBase stateDataBase)
        {
            StateDataBase = stateDataBase;
            ContextInformation = new ContextInformation();
            MultiSelection = new MultiSelection();
        }

        internal IStateDataBase StateDataBase { get; }

        /// <summary>Where the selection comes from when it isn't the state's own (the search's hit matrix).</summary>
        internal System.Func<BitArray[]> SelectionSource { get; set; }

        /// <summary>The searched element's size, where the selection's extent isn't it (the search's element).</summary>
        internal System.Func<bool, Size> ElementSizeSource { get; set; }

        internal Position<int>? SelectedPosition { get; set; }

        internal SelectionType SelectionMode { get; set; }

        internal SearchDirection SearchDirection { get; set; }

        internal bool IsMultiSelectionAllowed { get; set; }

        /// <summary>0 marks only the selected cells of an area as primary, any other value the whole area.</summary>
        internal int MultiSelectionKind { get; set; }

        internal MultiSelection MultiSelection { get; }

        internal ContextInformation ContextInformation { get; }

        /// <summary>The size of the primary selection, as the interaction manager last gave it.</summary>
        internal Size NeedleSelectionSize { get; private set; }

        internal void UpdateNeedleSelectionSize(Size size)
        {
            NeedleSelectionSize = size;
        }

        /// <summary>
        /// The state's selection: a bit per needle that holds a user selection, and a last bit
        /// per row set when any of the row's control data is selected.
        /// </summary>
        internal BitArray[] GetSelectionBitArray()
        {
            if (SelectionSource != null)
            {
                return SelectionSource();
            }
            var needleCount = StateDataBase.NrOfNeedles;
            var result = new BitArray[StateDataBase.NrOfRows];
            for (var rowIndex = 0; rowIndex < result.Length; rowIndex++)
            {
                var row = StateDataBase.GetRowByIndex(rowIndex);
                var bits = new BitArray(needleCount + 1);
                var selection = row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
                for (var needle = 0; needle < needleCount; needle++)
                {
                    bits[needle] = (selection.GetAt(needle) & SelectionKind.Selection) != 0;
                }
                bits[needleCount] = row.GetSelectedControlData(SelectionKind.Selection).Count > 0;
                result[rowIndex] = bits;
            }
            return result;
        }

        /// <summary>
        /// The rows and columns from the first to the last selected cell; the control data column
        /// counts only with <paramref name="withControlColumn"/>.
        /// </summary>
        internal Size GetSelectedElementsSize(bool withControlColumn)
        {
            if (ElementSizeSource != null)
            {
                return ElementSizeSource(withControlColumn);
            }
            var array = GetSelectionBitArray();
            int firstRow = -1, lastRow = -1, firstColumn = int.MaxValue, lastColumn = -1;
            for (var rowIndex = 0; rowIndex < array.Length; rowIndex++)
            {
                var count = withControlColumn ? array[rowIndex].Count : array[rowIndex].Count - 1;
                for (var columnIndex = 0; columnIndex < count; columnIndex++)
                {
                    if (!array[rowIndex][columnIndex])
                    {
                        continue;
                    }
                    if (firstRow < 0)
                    {
                        firstRow = rowIndex;
                    }
                    lastRow = rowIndex;
                    firstColumn = System.Math.Min(firstColumn, columnIndex);
                    lastColumn = System.Math.Max(lastColumn, columnIndex);
                }
            }
            return firstRow < 0 ? new Size(0, 0) : new Size(lastColumn - firstColumn + 1, lastRow - firstRow + 1);
        }

        /// <summary>The row a search starts at: the first row searching up, the last searching down.</summary>
        internal int GetStartRowIndex()
        {
            return SearchDirection == SearchDirection.Down ? StateDataBase.NrOfRows - 1 : 0;
        }
    }

    /// <summary>The positions of a multi-selection, handed out in turn from CurrentIndex.</summary>
    internal sealed class MultiSelection
    {
        internal int CurrentIndex { get; set; }

        internal List<Position<int>> Positions { get; } = new List<Position<int>>();
    }

    /// <summary>The needle data and control data objects the search runs on.</summary>
    internal sealed class ContextInformation
    {
        internal List<ContextObject<int>> NeedleData { get; } = new List<ContextObject<int>>();

        internal List<ContextObject<ControlDataKind>> ControlData { get; } = new List<ContextObject<ControlDataKind>>();
    }

    /// <summary>An object of the search context with its classification.</summary>
    internal sealed class ContextObject<T>
    {
        internal ContextObject(T classification)
        {
            Classification = classification;
        }

        internal T Classification { get; }
    }

    /// <summary>The classification of a needle data context object; Nda is a needle data area.</summary>
    internal enum ContextObjectClassification
    {
        Nda = 1
    }

    /// <summary>The data of an image point; NeedleCount, the needles a point stands for, is one.</summary>
    internal enum PointDataType
    {
        NeedleCount = 1
    }
}
