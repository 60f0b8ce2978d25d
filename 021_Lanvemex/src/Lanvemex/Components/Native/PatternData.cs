using System.Collections.Generic;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Native
{
	/// <summary>
	/// The pattern data the shape manager lays its shape grid over: the pattern's needles and
	/// threads, the rapport rows and columns that lie beside the pattern, whether the dim grid is
	/// on, the shape form index, and the messages of the run.
	/// </summary>
	internal sealed class PatternData
	{
		public int NeedlesCount { get; set; }

		public int ThreadCount { get; set; }

		public int RapportBottomNeedlesCount { get; set; }

		public int RapportLeftColumnsCount { get; set; }

		public int PatternDimGridState { get; set; }

		public int ShapeFormIndex { get; set; }

		public List<EvidenceMessage> Messages { get; } = new List<EvidenceMessage>();
	}

	/// <summary>
	/// Reads and writes the values of <see cref="PatternData"/> that the shape manager asks for.
	/// </summary>
	internal static class Ext_PatternData
	{
		public static int GetThreadCount(PatternData patternData)
		{
			return patternData.ThreadCount;
		}

		public static int GetRapportBottomNeedlesCount(PatternData patternData)
		{
			return patternData.RapportBottomNeedlesCount;
		}

		public static int GetRapportLeftColumnsCount(PatternData patternData)
		{
			return patternData.RapportLeftColumnsCount;
		}

		public static int GetPatternDimGridState(PatternData patternData)
		{
			return patternData.PatternDimGridState;
		}

		public static int GetShapeFormIndex(PatternData patternData)
		{
			return patternData.ShapeFormIndex;
		}

		public static void SetShapeFormIndex(PatternData patternData, int shapeFormIndex)
		{
			patternData.ShapeFormIndex = shapeFormIndex;
		}
	}

	/// <summary>
	/// Creates the arrays the shape manager fills from the pattern data.
	/// </summary>
	internal static class PatternDataExtensions
	{
		/// <summary>
		/// A marking array of the given rows and columns, every marking empty.
		/// </summary>
		public static PatternShapeMarkingRw2dLow[,] CreateArray2(int rows, int columns)
		{
			return new PatternShapeMarkingRw2dLow[rows, columns];
		}
	}
}
