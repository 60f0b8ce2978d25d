using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AJQ.J(text, out key) is UnionKeyOrId.TryParse(text, out key): the filling
	/// element of the widening and fabric piece data and the new region's filling element are read
	/// with it and reported where it fails.
	/// </summary>
	internal static class AJQ
	{
		public static bool J(string text, out UnionKeyOrId key)
		{
			return UnionKeyOrId.TryParse(text, out key);
		}
	}
}
