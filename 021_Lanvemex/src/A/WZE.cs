using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WZE.J(dimensioning) is dimensioning.IsHorizontal: SingleShapeBusiness.cs compares
	/// it with the flip direction as IYE does for the control dimensionings, SingleShapeBusiness.ShapeUpdate.cs and FabricPieceBusiness.ImageCopy.cs take
	/// it as the dimensioning's direction.
	/// </summary>
	internal static class WZE
	{
		public static bool J(ITableItemDimensioningViewModel dimensioning)
		{
			return dimensioning.IsHorizontal;
		}
	}
}
