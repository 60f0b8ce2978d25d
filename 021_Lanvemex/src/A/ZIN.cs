using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZIN.J(owner) is owner.WorkingArea: SearchAndReplace switches its row range on
	/// it.
	/// </summary>
	internal static class ZIN
	{
		public static WorkingArea J(SearchAndReplace owner)
		{
			return owner.WorkingArea;
		}
	}
}
