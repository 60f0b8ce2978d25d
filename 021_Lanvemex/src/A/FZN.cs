using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FZN.J(key) is the key's value (FKey16 to ushort), as the range attribute piece hands a knitting element's key to its message FMJ.
	/// </summary>
	internal static class FZN
	{
		public static ushort J(FKey16 key)
		{
			return key;
		}
	}
}
