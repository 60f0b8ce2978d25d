using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MQM.J(item) and MQM.WH(item) are item.Key. TableRefCollection.
	/// Process removes an added item again by its key (Remove(Key16)); the row range mark and shape
	/// line items read their own key with it.
	/// </summary>
	internal static class MQM
	{
		public static Key16 J(ITableItemRefBase item)
		{
			return item.Key;
		}

		public static Key16 WH(ITableItemRefBase item)
		{
			return item.Key;
		}
	}
}
