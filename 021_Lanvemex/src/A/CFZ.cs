using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CFZ.J(info) is info.ShapeFlagsMultiStepping: RasterizeShapeElement.Steppings HH writes it into the row's shape flag array (shapeFlagArray[column] = CFZ.J(info)).
	/// </summary>
	internal static class CFZ
	{
		public static ShapeFlags J(MultiSteppingInfo info)
		{
			return info.ShapeFlagsMultiStepping;
		}
	}
}
