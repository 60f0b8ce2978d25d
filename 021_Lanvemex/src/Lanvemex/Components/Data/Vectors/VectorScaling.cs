/*
 * Maps scale levels to pixel widths from a fixed table and steps between levels, keeping the
 * result inside 0 to ScaleLevelMaximum when stepping from a level in range.
 */
namespace Lanvemex.Components.Data.Vectors
{
	public static class VectorScaling
	{
		public static int ScaleLevelMinimum => 0;
		/// <summary>
		/// The table has 23 entries, so the maximum is 22, and the default level 10 gives 22
		/// pixels.
		/// </summary>
		public static int ScaleLevelMaximum => ScaleLevelPixelWidths.Length - 1;
		public static int ScaleLevelDefault => 10;

		private static readonly int[] ScaleLevelPixelWidths = new int[]
		{
			1,  // scaleLevel  0
			2,  // scaleLevel  1
			4,  // scaleLevel  2
			6,  // scaleLevel  3
			8,  // scaleLevel  4
			10, // scaleLevel  5
			12, // scaleLevel  6
			14, // scaleLevel  7
			16, // scaleLevel  8
			20, // scaleLevel  9
			22, // scaleLevel 10
			24, // scaleLevel 11
			28, // scaleLevel 12
			32, // scaleLevel 13
			36,
			40,
			44,
			48, // scaleLevel 17
			56, // scaleLevel 18
			64, // scaleLevel 19
			72, // scaleLevel 20
			80, // scaleLevel 21
			96, // scaleLevel 22
		};

		public static int GetScaleLevelPixelWidth(int scaleLevel)
		{
			// Out-of-range levels such as -1 or 23 get 14, the width of level 7.
			if (scaleLevel >= 0 && scaleLevel < ScaleLevelPixelWidths.Length)
			{
				return ScaleLevelPixelWidths[scaleLevel];
			}

			// Default Fallback
			return 14;
		}

		public static int GetNextScaleLevel(int scaleLevel)
		{
			// At 22 this returns 22, while levels below zero are raised by one rather than
			// clamped.
			if (scaleLevel < ScaleLevelMaximum)
			{
				return scaleLevel + 1;
			}
			else
			{
				return ScaleLevelMaximum;
			}
		}

		public static int GetPrevScaleLevel(int scaleLevel)
		{
			if (scaleLevel > 0)
			{
				return scaleLevel - 1;
			}
			else
			{
				return ScaleLevelMinimum;
			}
		}
	}
}
