/*
 * Knit command states whose int values run from 100 to 120 without gaps.
 */
namespace Lanvemex.Vision.TechRules {

	/// <summary>
	/// Explicitly int-backed, so members cast directly to and from those integers.
	/// </summary>
	public enum KnitCommandState : int
	{
		Command100 = 100,
		Command101 = 101,
		Command102 = 102,
		Command103 = 103,
		Command104 = 104,
		Command105 = 105,
		Command106 = 106,
		Command107 = 107,
		Command108 = 108,
		Command109 = 109,
		Command110 = 110,
		Command111 = 111,
		Command112 = 112,
		Command113 = 113,
		Command114 = 114,
		Command115 = 115,
		Command116 = 116,
		Command117 = 117,
		Command118 = 118,
		Command119 = 119,
		Command120 = 120,
	}
}
