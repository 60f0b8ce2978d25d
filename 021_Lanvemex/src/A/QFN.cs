using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QFN.J(owner) is owner.WorkingMode: CPV.ReplaceAll replaces only
	/// in WorkingMode.Replace.
	/// </summary>
	internal static class QFN
	{
		public static WorkingMode J(CPV owner)
		{
			return owner.WorkingMode;
		}
	}
}
