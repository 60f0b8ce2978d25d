using System.Collections;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Replace handler of the search and replace worker (SearchAndReplace): SearchAndReplace hands it the replacement pattern
	/// element, then the mask of the needles to replace with the hit position (none for a replace of
	/// all hits), then lets it apply them. Applying writes the replacement's needle data onto every
	/// masked needle of the searched state, the replacement repeated from the hit position (else
	/// from the first masked needle), and the replace control data constraints onto every masked
	/// row, a row uid constraint removing the row's own uid as the replacement does.
	/// </summary>
	internal sealed class RCV
	{
		private readonly SearchAndReplace owner;

		private IPatternElementData replacePatternElement;

		private BitArray[] replaceMatrix;

		private Position<int>? replacePosition;

		public RCV(SearchAndReplace owner)
		{
			this.owner = owner;
		}

		public void J(IPatternElementData patternElement)
		{
			replacePatternElement = patternElement;
		}

		public void J(BitArray[] matrix, Position<int>? position)
		{
			replaceMatrix = matrix;
			replacePosition = position;
		}

		public void J()
		{
			IStateDataBase state = owner.StateData;
			IStateDataBase replacement = replacePatternElement.StateData;
			int needleCount = state.NrOfNeedles;
			Position<int> origin = replacePosition ?? FirstHit(replaceMatrix);
			for (int rowIndex = 0; rowIndex < replaceMatrix.Length && rowIndex < state.NrOfRows; rowIndex++)
			{
				if (!replaceMatrix[rowIndex].Cast<bool>().Contains(true))
				{
					continue;
				}
				IRowData row = state.GetRowByIndex(rowIndex);
				IRowData sourceRow = replacement.GetRowByIndex(Wrap(rowIndex - origin.Y, replacement.NrOfRows));
				foreach (NeedleDataKind kind in sourceRow.UsedNeedleData.Where(kind => kind != NeedleDataKind.Selection))
				{
					INeedleDataBase source = sourceRow.GetOrDefault(kind);
					INeedleDataBaseRw target = row.GetOrDefault(kind).GetWriteable();
					for (int column = 0; column < needleCount && column < replaceMatrix[rowIndex].Count; column++)
					{
						if (replaceMatrix[rowIndex][column])
						{
							target.CopyFrom(column, source, Wrap(column - origin.X, replacement.NrOfNeedles), 1);
						}
					}
					row.Set(kind, target);
				}
				foreach (PCV constraint in owner.CurrentStatus.ReplaceListControlData)
				{
					if (constraint.ControlData is IControlDataRowUidRw)
					{
						row.Remove(constraint.Kind);
					}
					else if (constraint.ControlData is IControlDataBaseRw)
					{
						row.Set(constraint.Kind, (IControlDataBaseRw)constraint.ControlData);
					}
				}
			}
			state.UpdateTransactionClient();
		}

		private static Position<int> FirstHit(BitArray[] matrix)
		{
			for (int rowIndex = 0; rowIndex < matrix.Length; rowIndex++)
			{
				for (int column = 0; column < matrix[rowIndex].Count; column++)
				{
					if (matrix[rowIndex][column])
					{
						return new Position<int>(column, rowIndex);
					}
				}
			}
			return new Position<int>(0, 0);
		}

		private static int Wrap(int index, int count)
		{
			return (index % count + count) % count;
		}
	}
}
