using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HWS.J(source, value) is source.Offset = value. Its call (SingleShapeBusiness.cs)
	/// passes an ITableItemControlDimensioningViewModel; no other member of that type fits every call's
	/// argument and result types.
	/// </summary>
	internal static class HWS
	{
		public static void J(ITableItemControlDimensioningViewModel source, double value)
		{
			source.Offset = value;
		}
	}
}
