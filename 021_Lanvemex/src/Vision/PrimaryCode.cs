/*
 * Four integer codes numbered consecutively from 100 through 103.
 */
namespace Vision
{
	public enum PrimaryCode : int
	{
		First = 100,
		Second = 101,
		Third = 102,
		Fourth = 103,
	}
}
