using System;
using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LDI.J(type) is type.Assembly. MetaDataRefBase (M1J.cs) calls
	/// it for the assembly attribute of a saved custom metadata entry, where the readable copy of
	/// the same store, Vision/Data/PatternData/MetaData.cs, sets it to
	/// item.Value.GetType().Assembly, which LoadCustomMetaData hands to Assembly.Load.
	/// </summary>
	internal static class LDI
	{
		public static Assembly J(Type type)
		{
			return type.Assembly;
		}
	}
}
