using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: USN.J(owner, value) sets owner.WorkingArea: SearchAndReplace.Init and
	/// UpdateWorkingArea store the area.
	/// </summary>
	internal static class USN
	{
		public static void J(SearchAndReplace owner, WorkingArea value)
		{
			owner.WorkingArea = value;
		}
	}
}
