using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QWS.J(fillOptions, key) sets fillOptions.FillColorKey, the fill
	/// options' one Key16: SingleShapeBusiness.cs gives a new shape element the key it is handed where that key is not
	/// the empty key, after setting the fill's border behaviour (LWS).
	/// </summary>
	internal static class QWS
	{
		public static void J(IShapeElementFillOptionsRef fillOptions, Key16 key)
		{
			fillOptions.FillColorKey = key;
		}
	}
}
