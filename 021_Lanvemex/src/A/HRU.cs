using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HRU.J(ref changeInfo, true) sets changeInfo.IsValue. Every setter
	/// of the Yci item (YXD) marks its change info with it after storing a value, and YXD.CopyTo says
	/// the name written straight to the field "does not call HRU.J", i.e. marks no value change.
	/// </summary>
	internal static class HRU
	{
		public static void J(ref TableItemChangeInfo changeInfo, bool value)
		{
			changeInfo.IsValue = value;
		}
	}
}
