using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BFN.J(constraint) is PCV.ControlData: SearchAndReplace writes it into the
	/// rows of the replacement.
	/// </summary>
	internal static class BFN
	{
		public static IControlDataBase J(PCV constraint)
		{
			return constraint.ControlData;
		}
	}
}
