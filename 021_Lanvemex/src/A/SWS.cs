using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SWS.J(narrowing, width) sets narrowing.Width (the narrowing's one
	/// ushort? value): SingleShapeBusiness.cs gives each line of a new element a default narrowing width beside the
	/// fade-out's (WBF).
	/// </summary>
	internal static class SWS
	{
		public static void J(INarrowingRef narrowing, ushort? width)
		{
			narrowing.Width = width;
		}
	}
}
