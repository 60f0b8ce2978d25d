using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IQU.J(item) is item.GetInterfaceCompatibility(), the yarn
	/// control interface status that YXD.IsYC compares with Complete (YciInterfaceCompatibilityStatus).
	/// </summary>
	internal static class IQU
	{
		public static YciInterfaceCompatibilityStatus J(ITableItemYci item)
		{
			return item.GetInterfaceCompatibility();
		}
	}
}
