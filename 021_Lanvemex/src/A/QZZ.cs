using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QZZ.J(keys) is new List<Key16>(keys): the shape line item edits a copy
	/// of its key list and stores a copy of the array it is given ("the field is only replaced through that
	/// call, never edited in place").
	/// </summary>
	internal static class QZZ
	{
		public static System.Collections.Generic.List<Key16> J(Key16[] keys)
		{
			return new System.Collections.Generic.List<Key16>(keys);
		}

		public static System.Collections.Generic.List<Key16> J(System.Collections.Generic.List<Key16> keys)
		{
			return new System.Collections.Generic.List<Key16>(keys);
		}
	}
}
