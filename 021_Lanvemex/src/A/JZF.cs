using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JZF.J(dimensioning, key) sets item.ShapeKey: the template 73, the
	/// readable copy of the pooled template 77, gives the dimensioning the same key (74527, 143017,
	/// ...) as its ShapeKey.
	/// </summary>
	internal static class JZF
	{
		public static void J(ITableItemRefDimensioning item, Key16 key)
		{
			item.ShapeKey = key;
		}
	}
}
