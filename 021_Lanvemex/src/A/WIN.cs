using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WIN.J(constraint) is VCV.ControlData: SearchAndReplace searches the rows for
	/// it again when the state changes.
	/// </summary>
	internal static class WIN
	{
		public static IControlDataBase J(VCV constraint)
		{
			return constraint.ControlData;
		}
	}
}
