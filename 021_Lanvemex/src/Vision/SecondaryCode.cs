/*
 * Eight integer codes running consecutively from 100 through 107, sharing PrimaryCode's base
 * value.
 */
namespace Vision
{
	public enum SecondaryCode : int
	{
		First = 100,
		Second = 101,
		Third = 102,
		Fourth = 103,
		Fifth = 104,
		Sixth = 105,
		Seventh = 106,
		Eighth = 107,
	}
}
