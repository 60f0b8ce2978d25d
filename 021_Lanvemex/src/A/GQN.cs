using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GQN.J(length) is new BitArray(length): SearchAndReplace builds each hit row
	/// one bit wider than the state (UET.J + 1), the last bit standing for the row itself.
	/// </summary>
	internal static class GQN
	{
		public static BitArray J(int length)
		{
			return new BitArray(length);
		}
	}
}
