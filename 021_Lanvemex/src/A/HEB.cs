using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HEB.J(spans, row) is spans[row]. The state data's redo of a
	/// cell shift (StateDataBase.RedoAndClosures.cs) reads the span "shifted on that row" after CEB.J tested the key.
	/// </summary>
	internal static class HEB
	{
		public static TValue J<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key)
		{
			return dictionary[key];
		}
	}
}
