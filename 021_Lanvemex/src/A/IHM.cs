using Lanvemex.Components.Data.PatternData.Pattern;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IHM.J(item) is item.LanvemexClone(); PatternMetaData (A) calls
	/// it for each history item of its clone (its comment: each item is cloned rather than shared).
	/// </summary>
	internal static class IHM
	{
		public static IPatternModificationHistoryItem J(PatternModificationHistoryItem item)
		{
			return item.LanvemexClone();
		}
	}
}
