using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VEN.J(bits, index) is bits.Get(index): SearchAndReplace reads one hit bit of
	/// a row with it and hands it on to DSX.J (Set) when it copies a selection.
	/// </summary>
	internal static class VEN
	{
		public static bool J(BitArray bits, int index)
		{
			return bits.Get(index);
		}
	}
}
