using Lanvemex.Components.Data;
using M = System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AEI.J(colour) is colour.Color, the media colour that IAB shades
	/// (KnittingElementRegionData's region colours).
	/// </summary>
	internal static class AEI
	{
		public static M.Color J(DataColor colour)
		{
			return colour.Color;
		}
	}
}
