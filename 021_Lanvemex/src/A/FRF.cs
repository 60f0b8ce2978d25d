using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FRF.J() is the colour a knitting element region starts with, no
	/// colour of its own (null), which KnittingElementRegionData's Color getter reads as "derive from the state" (it tests the
	/// colour against null).
	/// </summary>
	internal static class FRF
	{
		public static DataColor J()
		{
			return null;
		}
	}
}
