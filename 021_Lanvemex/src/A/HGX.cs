using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HGX.J(value) is value.Kind: the range attribute piece sets the control
	/// data into the row under it (MMT) and compares it with two kinds.
	/// </summary>
	internal static class HGX
	{
		public static ControlDataKind J(IControlDataBaseRw value)
		{
			return value.Kind;
		}
	}
}
