using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CIT.J(length, value) is new BitArray(length, value): SearchAndReplace builds
	/// each row of a selection matrix as wide as the state (UET.J) with all bits set to one value.
	/// </summary>
	internal static class CIT
	{
		public static BitArray J(int length, bool value)
		{
			return new BitArray(length, value);
		}
	}
}
