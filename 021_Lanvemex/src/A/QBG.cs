using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QBG.J(colour) is colour.LanvemexClone(): UC gives the target a colour
	/// of its own (DataColor is a class) through its ItemColor setter.
	/// </summary>
	internal static class QBG
	{
		public static DataColor J(DataColor colour)
		{
			return colour.LanvemexClone();
		}
	}
}
