using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PWX.J(source) is source.SelectedShapeSizeViewModel. Its 2 calls
	/// (SingleShapeBusiness.ShapeUpdate.cs, FabricPieceBusiness.ImageCopy.cs) pass an IGradingDataViewModel and take an IShapeSizeItemViewModel; no other
	/// member of that type fits every call's argument and result types.
	/// </summary>
	internal static class PWX
	{
		public static IShapeSizeItemViewModel J(IGradingDataViewModel source)
		{
			return source.SelectedShapeSizeViewModel;
		}
	}
}
