using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RMT.J(data, column, key) is data.SetAt(column, key): SearchAndReplace writes
	/// a replace constraint's color or stitch length index (front or rear) into a needle.
	/// </summary>
	internal static class RMT
	{
		public static void J(INeedleDataBaseRw<Key16> data, int column, Key16 key)
		{
			data.SetAt(column, key);
		}
	}
}
