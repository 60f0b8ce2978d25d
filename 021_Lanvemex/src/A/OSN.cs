using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OSN.J(owner, value) sets owner.WorkingMode: CPV.Init and
	/// UpdateWorkingMode store the mode.
	/// </summary>
	internal static class OSN
	{
		public static void J(CPV owner, WorkingMode value)
		{
			owner.WorkingMode = value;
		}
	}
}
