using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TDE.J(converter) is converter.IsThumbnailUpdateDisabled: ShapeToForm's CreateForm draws the element's
	/// thumbnail unless it is set.
	/// </summary>
	internal static class TDE
	{
		public static bool J(IShapeToForm converter)
		{
			return converter.IsThumbnailUpdateDisabled;
		}
	}
}
