using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UFB.J(rowNumber, number) sets rowNumber.Number, a row's number
	/// renumbered from its position (RefreshRowNumber).
	/// </summary>
	internal static class UFB
	{
		public static void J(IControlDataRowNumberRw rowNumber, int number)
		{
			rowNumber.Number = number;
		}
	}
}
