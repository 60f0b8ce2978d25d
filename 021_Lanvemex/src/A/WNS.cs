using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WNS.J(shapeToForm, value) sets
	/// shapeToForm.IsThumbnailUpdateDisabled: SingleShapeBusiness.ShapeUpdate.cs sets it, then CCS, before CreateForm, as the
	/// anchor points dialog sets IsThumbnailUpdateDisabled and then IsRasteringWithSubKeys.
	/// </summary>
	internal static class WNS
	{
		public static void J(IShapeToForm shapeToForm, bool value)
		{
			shapeToForm.IsThumbnailUpdateDisabled = value;
		}
	}
}
