using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QFN.J(owner) is owner.WorkingMode: SearchAndReplace.ReplaceAll replaces only
	/// in WorkingMode.Replace.
	/// </summary>
	internal static class QFN
	{
		public static WorkingMode J(SearchAndReplace owner)
		{
			return owner.WorkingMode;
		}
	}
}
