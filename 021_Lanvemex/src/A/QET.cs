using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QET.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataKeOffsetY into its writable form before they read or
	/// change it.
	/// </summary>
	internal static class QET
	{
		public static INeedleDataKeOffsetYRw J(INeedleDataKeOffsetY data)
		{
			return data.GetWriteable();
		}
	}
}
