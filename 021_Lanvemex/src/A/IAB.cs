using Lanvemex.Components.Data;
using M = System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IAB.J(colour, index) is DataColor.GetRgbColorForSubColor(colour,
	/// index), the tree's one member that makes a DataColor from a media colour and an int: KnittingElementRegionData's
	/// "shade of the state's color ... per region" (85 for Body, 0 for End).
	/// </summary>
	internal static class IAB
	{
		public static DataColor J(M.Color colour, int index)
		{
			return DataColor.GetRgbColorForSubColor(colour, index);
		}
	}
}
