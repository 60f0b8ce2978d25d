using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: USN.J(owner, value) sets owner.WorkingArea: CPV.Init and
	/// UpdateWorkingArea store the area.
	/// </summary>
	internal static class USN
	{
		public static void J(CPV owner, WorkingArea value)
		{
			owner.WorkingArea = value;
		}
	}
}
