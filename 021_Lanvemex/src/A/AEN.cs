using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AEN.J(bits) is bits.Length: SearchAndReplace runs its column loops of a hit
	/// row up to it and takes Length - 1 as the row-level bit behind the needle columns.
	/// </summary>
	internal static class AEN
	{
		public static int J(BitArray bits)
		{
			return bits.Length;
		}
	}
}
