using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CCS.J(shapeToForm, value) sets shapeToForm.IsRasteringWithSubKeys:
	/// the second setter SingleShapeBusiness.ShapeUpdate.cs calls before CreateForm, after WNS, as the anchor points dialog does.
	/// </summary>
	internal static class CCS
	{
		public static void J(IShapeToForm shapeToForm, bool value)
		{
			shapeToForm.IsRasteringWithSubKeys = value;
		}
	}
}
