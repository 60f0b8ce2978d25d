using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VRU.J(item) is (ITableItemYciRw)item.LanvemexClone(), the writable
	/// copy YXD.GetWriteable returns, as ItemDataBase.GetWriteable and ColorTableItem.GetWriteable make it.
	/// </summary>
	internal static class VRU
	{
		public static ITableItemYciRw J(ITableItemYciRw item)
		{
			return (ITableItemYciRw)item.LanvemexClone();
		}
	}
}
