using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NST.J(data) is data.GetWriteable(): SearchAndReplace takes a row's selection
	/// needle data in its writable form before it clears the search hit bits.
	/// </summary>
	internal static class NST
	{
		public static INeedleDataSelectionRw J(INeedleDataSelection data)
		{
			return data.GetWriteable();
		}
	}
}
