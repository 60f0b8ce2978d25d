using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HUY.J(type) is type.ToString(). MetaDataRefBase (M1J.cs) calls
	/// it for the type name attribute of a saved custom metadata entry (where the readable copy of
	/// the same store, Vision/Data/PatternData/MetaData.cs, sets the attribute to
	/// item.Value.GetType(), stored as its ToString), which LoadCustomMetaData hands back to
	/// Assembly.GetType; the other callers put it at the head of a message.
	/// </summary>
	internal static class HUY
	{
		public static string J(Type type)
		{
			return type.ToString();
		}
	}
}
