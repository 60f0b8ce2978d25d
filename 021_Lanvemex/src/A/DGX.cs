using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DGX.J(item) is item.ColorKey: the range attribute piece writes it into
	/// the front and rear colour rows of the raster ("yarn colour reference"), where its key is not 0.
	/// </summary>
	internal static class DGX
	{
		public static Key16 J(ITableItemRefRangeAttribute item)
		{
			return item.ColorKey;
		}
	}
}
