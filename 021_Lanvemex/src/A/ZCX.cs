using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZCX.J(offsets, column) is offsets.GetAt(column): SearchAndReplace counts a
	/// knitting element hit only where the x and y offsets of the needle are both 0, the element's
	/// origin.
	/// </summary>
	internal static class ZCX
	{
		public static ushort J(INeedleDataBase<ushort> offsets, int column)
		{
			return offsets.GetAt(column);
		}
	}
}
