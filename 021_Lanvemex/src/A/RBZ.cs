using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RBZ.J(data) is data.GetWriteable(): RowNeedleDataCache (and
	/// SearchAndReplace) wrap a row's stored INeedleDataShapeLineKeyRight into its writable form before they
	/// read or change it.
	/// </summary>
	internal static class RBZ
	{
		public static INeedleDataShapeLineKeyRightRw J(INeedleDataShapeLineKeyRight data)
		{
			return data.GetWriteable();
		}
	}
}
