using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DSX.J(bits, index, value) is bits.Set(index, value): SearchAndReplace copies
	/// VEN.J (Get) results into a replace matrix with it and clears the row-level bit with false.
	/// </summary>
	internal static class DSX
	{
		public static void J(BitArray bits, int index, bool value)
		{
			bits.Set(index, value);
		}
	}
}
