/*
 * Internal enum telling a left half (0) from a right half (1).
 */
namespace Lanvemex.Components.Tables.YC2
{
	internal enum HalfSide
	{
		LeftHalf = 0,
		RightHalf = 1,
	}
}
