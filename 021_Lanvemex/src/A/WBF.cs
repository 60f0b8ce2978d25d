using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WBF.J(fadeOut, width) sets fadeOut.Width (the fade-out's one
	/// ushort? value): SingleShapeBusiness.cs gives each line of a new element a default fade-out width beside the
	/// narrowing's (SWS).
	/// </summary>
	internal static class WBF
	{
		public static void J(IFadeOutRef fadeOut, ushort? width)
		{
			fadeOut.Width = width;
		}
	}
}
