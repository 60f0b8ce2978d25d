namespace Lanvemex.Components.Data
{
	using System;
	using System.Collections;
	using System.Diagnostics.CodeAnalysis;
	using Lanvemex.Components.Data.PatternData.KnittingElement;
	using Lanvemex.Components.Data.PatternData.State;

	/// <summary>
	/// Marks the cells of one placed knit element, found from any cell it covers, and tracks their
	/// bounding rows and needles.
	/// </summary>
	public sealed class EncirclingRectangleIdentifier : IdentifierBase
	{
		private int _encirclingRectangleFirstNeedle;
		private int _encirclingRectangleFirstRow;
		private int _encirclingRectangleLastNeedle;
		private int _encirclingRectangleLastRow;

		/// <summary>
		/// Gets a value indicating the first row index that identified in the state if 
		/// <see cref="extendToRectangle"/> is <c>true</c> when identify is invoked.
		/// </summary>
		public int EncirclingRectangleFirstRow
		{
			get { return _encirclingRectangleFirstRow; }
			private set { _encirclingRectangleFirstRow = value; }
		}

		/// <summary>
		/// Gets a value indicating the last row index that identified in the state if  
		/// <see cref="extendToRectangle"/> is <c>true</c> when identify is invoked.
		/// </summary>
		public int EncirclingRectangleLastRow
		{
			get { return _encirclingRectangleLastRow; }
			private set { _encirclingRectangleLastRow = value; }
		}

		/// <summary>
		/// Gets a value indicating the first needle index that identified in the state if 
		/// <see cref="extendToRectangle"/> is <c>true</c> when identify is invoked.
		/// </summary>
		public int EncirclingRectangleFirstNeedle
		{
			get { return _encirclingRectangleFirstNeedle; }
			private set { _encirclingRectangleFirstNeedle = value; }
		}

		/// <summary>
		/// Gets a value indicating the last needle index that identified in the state if 
		/// <see cref="extendToRectangle"/> is <c>true</c> when identify is invoked.
		/// </summary>
		public int EncirclingRectangleLastNeedle
		{
			get { return _encirclingRectangleLastNeedle; }
		}

		/// <summary>
		/// Identifies the inputed objects with the specified parameters (rowNo, needleNo) in the state.
		/// </summary>
		/// <param name="state">The state containing the objects to be identified.</param>
		/// <param name="knittingElement">The element of the objects to be identified.</param>
		/// <param name="rowNo">The row index of the specified position.</param>
		/// <param name="needleNo">The needle index of the specified position.</param>
		/// <param name="extendToRectangle">Value indicating whether the resulted identification values expended to an encircling rectangle.</param>
		/// <returns>An array of bits corresponding to the identified objects in the state.</returns>
		public BitArray[] Identify(IStateDataBase state, IRegionizedKnittingElementData knittingElement, int rowNo, int needleNo, bool extendToRectangle)
		{
			if (rowNo < 0)
			{
				throw new ArgumentException(ArgumentIsOutOfRange, AnErrorOccured);
			}

			// Every row gets a bit array, even rows outside the element, so callers can index by
			// any row of the state.
			var result = new BitArray[state.NrOfRows];

			for (var i = 0; i < state.NrOfRows; i++)
			{
				result[i] = new BitArray(state.NrOfNeedles);
			}

			// The bounds start at the clicked cell and are only widened by matching cells.
			EncirclingRectangleFirstNeedle = _encirclingRectangleLastNeedle = needleNo;
			EncirclingRectangleLastRow = EncirclingRectangleFirstRow = rowNo;
			result[rowNo].Set(needleNo, true);
			var searchRow = state.GetRowByIndex(rowNo);
			var searchTarget = searchRow.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys).GetAt(needleNo, false);

			// invalid key -> do nothing
			if (searchTarget.Key == 0 || searchTarget.Key == Key16.Empty.Key)
			{
				// The clicked cell stays marked even when there is no key to search for.
				return result;
			}

			// The offsets give the clicked cell's position inside the element, so rowNo -
			// centerOffsetY and needleNo - centerOffsetX locate the element's origin.
			var centerOffsetX = searchRow.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX).GetAt(needleNo, false);
			var centerOffsetY = searchRow.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY).GetAt(needleNo, false);

			// The search window is the element's size placed at that origin and clipped to the
			// state.
			int firstRowNo = Math.Max(rowNo - centerOffsetY, 0), lastRowNo = Math.Min(rowNo - centerOffsetY + knittingElement.StateData.NrOfRows, state.NrOfRows);
			int firstNeedleNo = Math.Max(needleNo - centerOffsetX, 0), lastNeedleNo = Math.Min(needleNo - centerOffsetX + knittingElement.StateData.NrOfNeedles, state.NrOfNeedles);
            bool foundRectangleCorner = true;

            for (var rowIndex = firstRowNo; rowIndex < lastRowNo; ++rowIndex)
            {
                var row = state.GetRowByIndex(rowIndex);
                var row_NeedleKey = row.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys);
                var row_NeedleOffsetX = row.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX);
                var row_NeedleOffsetY = row.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY);

				for (var needleIndex = firstNeedleNo; needleIndex < lastNeedleNo; ++needleIndex)
				{
					var searchObjectKey = row_NeedleKey.GetAt(needleIndex);
					// A cell belongs to the same placement only if it has the same key and its own
					// offsets lead back to the same origin; this keeps apart adjacent copies of
					// one element.
					if (searchObjectKey.Key == searchTarget.Key &&
						needleNo - centerOffsetX == needleIndex - row_NeedleOffsetX.GetAt(needleIndex) &&
						rowNo - centerOffsetY == rowIndex - row_NeedleOffsetY.GetAt(needleIndex))
					{
						result[rowIndex].Set(needleIndex, true);
						if (needleIndex < EncirclingRectangleFirstNeedle)
						{
							EncirclingRectangleFirstNeedle = needleIndex;
						}

						if (needleIndex > _encirclingRectangleLastNeedle)
						{
							_encirclingRectangleLastNeedle = needleIndex;
						}

						if (rowIndex < EncirclingRectangleFirstRow)
						{
							EncirclingRectangleFirstRow = rowIndex;
						}

						if (rowIndex > EncirclingRectangleLastRow)
						{
							EncirclingRectangleLastRow = rowIndex;
						}
					}
					else
					{
						// Any non-matching cell in the window means the element does not fill its
						// rectangle.
						foundRectangleCorner = false;
					}
				}
			}

			// Filling happens only when some cell was missing; a full rectangle is already marked.
			if (extendToRectangle && !foundRectangleCorner)
			{
				for (var n = EncirclingRectangleFirstNeedle; n <= _encirclingRectangleLastNeedle; n++)
				{
					result[EncirclingRectangleFirstRow].Set(n, true);
				}

				for (var i = EncirclingRectangleFirstRow + 1; i <= EncirclingRectangleLastRow; i++)
				{
					// All rows of the rectangle share one BitArray instance, so setting a bit in
					// one of them changes them all.
					result[i] = result[EncirclingRectangleFirstRow];
				}
			}
			return result;
		}
	}
}
