using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QRQ.J(owner, key) is owner.RemoveMetaData(key).
	/// MetaDataRefBase (M1J.cs) calls it on itself in SetMetaData for a null class value (where the
	/// readable copy of the same store, Vision/Data/PatternData/MetaData.cs, calls RemoveMetaData)
	/// and in Process to undo or redo a removal.
	/// </summary>
	internal static class QRQ
	{
		public static bool J(MetaDataRefBase owner, Enum key)
		{
			return owner.RemoveMetaData(key);
		}
	}
}
