using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KWS.J(element, value) is element.StartRowHeightFactor = value:
	/// SingleShapeBusiness.cs sets it on a new element just before the reference position of its start height (MWS,
	/// StartHeightSteppingCalculation); the element's first ushort setting of that start height.
	/// </summary>
	internal static class KWS
	{
		public static void J(IShapeElement element, ushort value)
		{
			element.StartRowHeightFactor = value;
		}
	}
}
