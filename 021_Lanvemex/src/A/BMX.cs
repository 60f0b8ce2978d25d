using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BMX.J(element) is element.FillOptionsRef: SingleShapeBusiness.cs sets the new
	/// element's border behaviour (LWS) and key (QWS) on it, the fill options holding both.
	/// </summary>
	internal static class BMX
	{
		public static IShapeElementFillOptionsRef J(IShapeElement element)
		{
			return element.FillOptionsRef;
		}
	}
}
