using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MMN.J(bits) is bits.Clone(): SearchAndReplace casts the result to BitArray
	/// and says each constraint row "is copied before combining so the constraint's own hit rows are
	/// not changed".
	/// </summary>
	internal static class MMN
	{
		public static object J(BitArray bits)
		{
			return bits.Clone();
		}
	}
}
