using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SET.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataNeedleActionRear into its writable form before they read
	/// or change it.
	/// </summary>
	internal static class SET
	{
		public static INeedleDataNeedleActionRearRw J(INeedleDataNeedleActionRear data)
		{
			return data.GetWriteable();
		}
	}
}
