using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KZQ.J(text, out key) is Key16.TryParse(text, out key): the stitch
	/// length, yarn and table item Load methods read a key attribute with it (written as the key's
	/// number by DCY.J) and report InvalidValue where it fails.
	/// </summary>
	internal static class KZQ
	{
		public static bool J(string text, out Key16 key)
		{
			return Key16.TryParse(text, out key);
		}
	}
}
