using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BST.J(keys, column) is keys.GetAt(column): RasterizeShapeElement.ClosuresAndIterators compares a key with the left or the right shape line key a row holds at its end index.
	/// </summary>
	internal static class BST
	{
		public static Key16 J(INeedleDataBase<Key16> keys, int column)
		{
			return keys.GetAt(column);
		}
	}
}
