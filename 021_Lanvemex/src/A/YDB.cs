using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YDB.J(text, out key) is Key32.TryParse(text, out key): the region data
	/// base (RegionDataBase.cs) reads its associated start and end row ids with it, reporting a value it can't parse.
	/// </summary>
	internal static class YDB
	{
		public static bool J(string text, out Key32 key)
		{
			return Key32.TryParse(text, out key);
		}
	}
}
