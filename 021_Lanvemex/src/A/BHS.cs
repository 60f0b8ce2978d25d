using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BHS.J(key, definition) is key == definition, Key16's comparison
	/// with a colour key definition: the colour index rows' IsEmptyAt test whether a key "matches"
	/// one of the colour definitions.
	/// </summary>
	internal static class BHS
	{
		public static bool J(Key16 key, ColorKeyDefinitions definition)
		{
			return key == definition;
		}
	}
}
