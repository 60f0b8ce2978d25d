using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QBZ.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataRasterReferenceKey into its writable form before they
	/// read or change it.
	/// </summary>
	internal static class QBZ
	{
		public static INeedleDataRasterReferenceKeyRw J(INeedleDataRasterReferenceKey data)
		{
			return data.GetWriteable();
		}
	}
}
