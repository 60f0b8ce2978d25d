using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OSN.J(owner, value) sets owner.WorkingMode: SearchAndReplace.Init and
	/// UpdateWorkingMode store the mode.
	/// </summary>
	internal static class OSN
	{
		public static void J(SearchAndReplace owner, WorkingMode value)
		{
			owner.WorkingMode = value;
		}
	}
}
