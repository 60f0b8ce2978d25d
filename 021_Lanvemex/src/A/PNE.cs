using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PNE.J(source) is source.Offset. Its 2 calls (SingleShapeBusiness.DependentGradingPoints.cs, SingleShapeBusiness.cs)
	/// pass an ITableItemControlDimensioningViewModel and take a double; no other member of that type
	/// fits every call's argument and result types.
	/// </summary>
	internal static class PNE
	{
		public static double J(ITableItemControlDimensioningViewModel source)
		{
			return source.Offset;
		}
	}
}
