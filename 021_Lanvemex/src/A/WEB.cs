using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WEB.J(selection, row, ref spans) is
	/// selection.TryGetValue(row, out spans). The state data's redo of a cell shift
	/// (StateDataBase.RedoAndClosures.cs) skips "rows inside the bounds that had no recorded selection" on its result and
	/// reads the row's spans into its ref argument (the obfuscator's form of out).
	/// </summary>
	internal static class WEB
	{
		public static bool J<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key, ref TValue value)
		{
			return dictionary.TryGetValue(key, out value);
		}
	}
}
