using System.Collections;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Vision.TestCreation.Utility;

namespace A
{
	/// <summary>
	/// Hit navigator of the search and replace worker (CPV), declared nowhere: its members are those
	/// of Vision's test creation InteractionManager, the readable copy of the same navigator from
	/// another build, over CPV's hit matrix and search status instead of an image state: acsx() is its
	/// ResetSelections (the first hit from the start row), HH() its SelectNeighbours2 (the next hit
	/// in the search direction, wrapping round once), CH() its SelectNeighbours (the current hit's
	/// marks cleared), WH() its AdditionalProceeding (the current hit marked again where it still is
	/// one), J its AllowSelectHighlighting. The current hit is marked SearchHit (the copy's primary
	/// mark); the selection mode follows the search constraints (a knitting element or pattern element
	/// searches areas, control data constraints rows); this build has no multi-selection.
	/// </summary>
	internal sealed class JPV
	{
		private readonly CPV owner;

		private bool isActualHitPositionFound;

		public JPV(CPV owner)
		{
			this.owner = owner;
		}

		public bool IsActualHitPositionFound
		{
			get { return isActualHitPositionFound; }
			private set { isActualHitPositionFound = value; }
		}

		private PPV Status
		{
			get { return owner.CurrentStatus; }
		}

		public bool J
		{
			get
			{
				BitArray[] array = owner.GetSelectionMatrix();
				Position<int> currentPosition = Status.SelectionPosition;
				if (!JsUtilities.IsPositionWithinArraysRanges(array, currentPosition.Y))
				{
					return false;
				}
				if (!JsUtilities.IsPositionWithinArraysRanges(array, currentPosition.Y, currentPosition.X))
				{
					return false;
				}
				if (!IsActualHitPositionFound)
				{
					return false;
				}
				switch (Status.SelectionType)
				{
				case SelectionType.NeedleData:
					return array[currentPosition.Y][currentPosition.X];
				case SelectionType.ControlData:
					return array[currentPosition.Y].Cast<bool>().Contains(true);
				case SelectionType.NeedleDataArea:
				case SelectionType.NeedleDataAndControlData:
					if (currentPosition.X != owner.StateData.NrOfNeedles)
					{
						Size selectionSize = owner.GetElementSize(false);
						for (int rowOffset = 0; rowOffset < selectionSize.Height; rowOffset++)
						{
							int rowIndex = currentPosition.Y + rowOffset;
							JsUtilities.NormalizeRowIndex(array, ref rowIndex);
							if (array[rowIndex][currentPosition.X])
							{
								return true;
							}
						}
						return array[currentPosition.Y][currentPosition.X];
					}
					return array[currentPosition.Y].Cast<bool>().Contains(true);
				default:
					return array[currentPosition.Y][currentPosition.X];
				}
			}
		}

		public void acsx()
		{
			IsActualHitPositionFound = false;
			HH();
			owner.StateData.UpdateTransactionClient();
		}

		public void CH()
		{
			if (IsActualHitPositionFound)
			{
				UpdateSearchHit(false);
			}
		}

		public void WH()
		{
			if (IsActualHitPositionFound)
			{
				UpdateSearchHit(false);
				if (J)
				{
					UpdateSearchHit(true);
				}
			}
			owner.StateData.UpdateTransactionClient();
		}

		public void HH()
		{
			SelectionType selectionType = GetSelectionTypeOfConstraints();
			UpdateSearchHit(false);
			int row = Status.GetStartRowIndex();
			int column = 0;
			BitArray[] selectionArray = owner.GetSelectionMatrix();
			if (IsActualHitPositionFound)
			{
				Position<int> selectedPosition = Status.SelectionPosition;
				bool isEndOfRow = true;
				bool wasAreaSelected = false;
				for (int columnIndex = selectedPosition.X + 1; columnIndex < selectionArray[selectedPosition.Y].Count - 1; columnIndex++)
				{
					if (selectionArray[selectedPosition.Y][columnIndex])
					{
						isEndOfRow = false;
						break;
					}
				}
				Size selectionSize = owner.GetElementSize(false);
				switch (selectionType)
				{
				case SelectionType.NeedleData:
					row = selectedPosition.Y;
					column = selectedPosition.X + 1;
					if (isEndOfRow)
					{
						row = selectedPosition.Y + GetStepValue();
						column = 0;
					}
					break;
				case SelectionType.NeedleDataArea:
					row = selectedPosition.Y;
					column = selectedPosition.X + 1;
					isEndOfRow = IsActualAreaAvailable(selectionSize, selectedPosition, selectionArray, ref wasAreaSelected);
					if (isEndOfRow)
					{
						if (wasAreaSelected)
						{
							int startRow, startColumn, endRow;
							JsUtilities.GetSelectionStart(selectionArray, out startRow, out startColumn, out endRow);
							row = startRow;
							column = startColumn;
							if (owner.SearchDirection == SearchDirection.Down)
							{
								row = endRow;
							}
						}
						else
						{
							column = 0;
							row = selectedPosition.Y + GetStepValue();
						}
					}
					break;
				default:
					row = selectedPosition.Y + GetStepValue();
					column = 0;
					break;
				}
			}
			else
			{
				switch (selectionType)
				{
				case SelectionType.NeedleDataArea:
					int startRow, startColumn, endRow;
					JsUtilities.GetSelectionStart(selectionArray, out startRow, out startColumn, out endRow);
					row = startRow;
					column = startColumn;
					if (owner.SearchDirection == SearchDirection.Down)
					{
						row = endRow;
					}
					break;
				case SelectionType.NeedleDataAndControlData:
					selectionType = SelectionType.NeedleData;
					break;
				case SelectionType.NeedleDataAreaAndControlData:
					selectionType = SelectionType.NeedleDataArea;
					break;
				}
			}
			bool changeState;
			Position<int> hit = GetFirstOccurrence(selectionArray, selectionType, row, column, out changeState);
			if (IsActualHitPositionFound && !changeState)
			{
				IsActualHitPositionFound = false;
				HH();
				return;
			}
			IsActualHitPositionFound = changeState;
			if (changeState)
			{
				Status.SelectionPosition = hit;
				Status.SelectionType = selectionType;
				UpdateSearchHit(true);
			}
		}

		private SelectionType GetSelectionTypeOfConstraints()
		{
			bool isArea = Status.IsPatternElementMode || Status.SearchConstraintsNeedleData.Any(constraint => constraint.Kind == NeedleDataKind.KeKeys);
			bool hasNeedleConstraints = Status.IsPatternElementMode || Status.SearchConstraintsNeedleData.Any();
			bool hasControlConstraints = Status.SearchConstraintsControlData.Any();
			if (hasControlConstraints && hasNeedleConstraints)
			{
				return isArea ? SelectionType.NeedleDataAreaAndControlData : SelectionType.NeedleDataAndControlData;
			}
			if (hasControlConstraints)
			{
				return SelectionType.ControlData;
			}
			return isArea ? SelectionType.NeedleDataArea : SelectionType.NeedleData;
		}

		private int GetStepValue()
		{
			return owner.SearchDirection == SearchDirection.Down ? -1 : 1;
		}

		private bool IsRowInSearch(BitArray[] bitArray, int index)
		{
			switch (owner.SearchDirection)
			{
			case SearchDirection.Up:
				return index < bitArray.Length;
			case SearchDirection.Down:
				return index > 0;
			default:
				return false;
			}
		}

		private void UpdateSearchHit(bool isStart)
		{
			IStateDataBase state = owner.StateData;
			Position<int> selectedPosition = Status.SelectionPosition;
			if (!isStart)
			{
				for (int rowIndex = 0; rowIndex < state.NrOfRows; rowIndex++)
				{
					IRowData row = state.GetRowByIndex(rowIndex);
					INeedleDataSelectionRw selection = row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).GetWriteable();
					for (int column = 0; column < state.NrOfNeedles; column++)
					{
						selection.SetAt(column, selection.GetAt(column) & ~SelectionKind.SearchHit);
					}
					row.ClearSelectedCds(SelectionKind.SearchHit);
					row.Set(NeedleDataKind.Selection, selection);
				}
				return;
			}
			SelectionType selectionType = GetSelectionTypeOfConstraints();
			if (selectionType == SelectionType.NeedleDataArea)
			{
				Size selectionSize = owner.GetElementSize(false);
				BitArray[] bitArray = owner.GetSelectionMatrix();
				for (int rowOffset = 0; rowOffset < selectionSize.Height; rowOffset++)
				{
					int rowNumber = owner.SearchDirection == SearchDirection.Down ? selectedPosition.Y - rowOffset : selectedPosition.Y + rowOffset;
					IRowData row = state.GetRowByIndex(rowNumber);
					if (row == null || !JsUtilities.IsPositionWithinArraysRanges(bitArray, rowNumber))
					{
						continue;
					}
					INeedleDataSelectionRw selection = row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).GetWriteable();
					for (int columnOffset = 0; columnOffset < selectionSize.Width; columnOffset++)
					{
						int column = selectedPosition.X + columnOffset;
						if (JsUtilities.IsPositionWithinArraysRanges(bitArray, rowNumber, column) && bitArray[rowNumber][column])
						{
							selection.SetAt(column, selection.GetAt(column) | SelectionKind.SearchHit);
						}
					}
					row.Set(NeedleDataKind.Selection, selection);
				}
				Status.SelectionSize = new Size(selectionSize.Width, selectionSize.Height);
				return;
			}
			IRowData currentRow = state.GetRowByIndex(selectedPosition.Y);
			if (currentRow == null)
			{
				return;
			}
			switch (selectionType)
			{
			case SelectionType.NeedleData:
				MarkNeedles(currentRow, false);
				Status.SelectionSize = new Size(1, 1);
				break;
			case SelectionType.ControlData:
				MarkControlData(currentRow);
				Status.SelectionSize = new Size(state.NrOfNeedles, 1);
				break;
			case SelectionType.NeedleDataAndControlData:
				MarkControlData(currentRow);
				MarkNeedles(currentRow, true);
				Status.SelectionSize = new Size(state.NrOfNeedles, 1);
				break;
			case SelectionType.NeedleDataAreaAndControlData:
				double height = owner.GetElementSize(false).Height;
				for (int rowOffset = 0; rowOffset < height; rowOffset++)
				{
					IRowData row = state.GetRowByIndex(selectedPosition.Y + rowOffset);
					if (row != null)
					{
						MarkControlData(row);
						MarkNeedles(row, true);
					}
				}
				Status.SelectionSize = new Size(state.NrOfNeedles, height);
				break;
			}
		}

		private void MarkNeedles(IRowData row, bool selectArea)
		{
			INeedleDataSelectionRw selection = row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).GetWriteable();
			if (selectArea)
			{
				BitArray hits = owner.GetSelectionMatrix()[row.RowIndex];
				for (int column = 0; column < hits.Count && column < owner.StateData.NrOfNeedles; column++)
				{
					if (hits[column])
					{
						selection.SetAt(column, selection.GetAt(column) | SelectionKind.SearchHit);
					}
				}
			}
			else
			{
				int column = Status.SelectionPosition.X;
				selection.SetAt(column, selection.GetAt(column) | SelectionKind.SearchHit);
			}
			row.Set(NeedleDataKind.Selection, selection);
		}

		private void MarkControlData(IRowData row)
		{
			foreach (VCV constraint in Status.SearchConstraintsControlData)
			{
				row.SelectCd(constraint.Kind, SelectionKind.SearchHit);
			}
		}

		private Position<int> GetFirstOccurrence(BitArray[] selectionArray, SelectionType selectionType, int currentRowIndex, int currentDataIndex, out bool changeState)
		{
			Position<int> result = new Position<int>(-1, -1);
			changeState = false;
			for (int rowIndex = currentRowIndex; IsRowInSearch(selectionArray, rowIndex); rowIndex += GetStepValue())
			{
				if (!JsUtilities.NormalizeRowIndex(selectionArray, ref rowIndex) || !selectionArray[rowIndex].Cast<bool>().Contains(true))
				{
					continue;
				}
				int lastColumn = selectionArray[rowIndex].Count - 1;
				if (selectionArray[rowIndex][lastColumn])
				{
					if (selectionType == SelectionType.NeedleData)
					{
						changeState = true;
						return new Position<int>(0, rowIndex);
					}
					if (selectionType != SelectionType.NeedleDataArea)
					{
						changeState = true;
						return new Position<int>(lastColumn, rowIndex);
					}
				}
				for (int column = currentDataIndex; column < selectionArray[rowIndex].Count; column++)
				{
					if (!JsUtilities.NormalizeColumnIndex(selectionArray, rowIndex, ref column))
					{
						continue;
					}
					if (selectionType == SelectionType.NeedleDataArea)
					{
						if (IsAreaAnchor(selectionArray, rowIndex, column))
						{
							changeState = true;
							return new Position<int>(column, rowIndex);
						}
					}
					else if (selectionArray[rowIndex][column])
					{
						if (selectionType == SelectionType.NeedleData)
						{
							changeState = true;
							return new Position<int>(column, rowIndex);
						}
						if (selectionType == SelectionType.ControlData)
						{
							changeState = true;
							return new Position<int>(lastColumn, rowIndex);
						}
					}
				}
				currentDataIndex = 0;
			}
			return result;
		}

		/// <summary>
		/// An area counts from its first hit cell whose knitting element offsets are both zero; any
		/// offset skips to the next row of the area.
		/// </summary>
		private bool IsAreaAnchor(BitArray[] selectionArray, int rowIndex, int column)
		{
			Size selectedSize = owner.GetElementSize(false);
			for (int rowOffset = 0; rowOffset < selectedSize.Height; rowOffset++)
			{
				int areaRowIndex = owner.SearchDirection == SearchDirection.Down ? rowIndex - rowOffset : rowIndex + rowOffset;
				JsUtilities.NormalizeRowIndex(selectionArray, ref areaRowIndex);
				if (!selectionArray[areaRowIndex][column])
				{
					continue;
				}
				IRowData row = owner.StateData.GetRowByIndex(rowIndex);
				if (row.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY).GetAt(column) != 0)
				{
					continue;
				}
				if (row.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX).GetAt(column) != 0)
				{
					continue;
				}
				return true;
			}
			return false;
		}

		private bool IsActualAreaAvailable(Size selectionSize, Position<int> currentPosition, BitArray[] selectionArray, ref bool wasAreaSelected)
		{
			bool result = true;
			int rowIndex = currentPosition.Y;
			while (IsRowInSearch(selectionArray, rowIndex))
			{
				JsUtilities.NormalizeRowIndex(selectionArray, ref rowIndex);
				int cellIndex = currentPosition.X + (int)selectionSize.Width;
				if (JsUtilities.NormalizeColumnIndex(selectionArray, rowIndex, ref cellIndex))
				{
					for (int column = cellIndex; column < selectionArray[rowIndex].Count; column++)
					{
						if (selectionArray[rowIndex][column])
						{
							result = false;
							break;
						}
					}
				}
				if (result)
				{
					int nextRow = rowIndex + GetStepValue();
					if (JsUtilities.NormalizeRowIndex(selectionArray, ref nextRow))
					{
						if (selectionArray[nextRow].Cast<bool>().Contains(true))
						{
							wasAreaSelected = true;
						}
					}
				}
				rowIndex += GetStepValue();
			}
			return result;
		}
	}
}
