using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AEE.J(source, shapeSizeItemViewModel) is
	/// source.GetRefPositionInfoBaseVm(shapeSizeItemViewModel). Its 23 calls (CFV.6.cs, CFV.7.cs,
	/// CFV.8.cs, ...) pass an object and take an ITableItemRefPositionInfoBaseViewModel; no other
	/// member of that type fits every call's argument and result types.
	/// </summary>
	internal static class AEE
	{
		public static ITableItemRefPositionInfoBaseViewModel J(ITableItemGradingPointViewModel source, IShapeSizeItemViewModel shapeSizeItemViewModel)
		{
			return source.GetRefPositionInfoBaseVm(shapeSizeItemViewModel);
		}
	}
}
