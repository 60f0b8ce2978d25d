using System;
using System.Runtime.Remoting;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FTQ.J(assemblyName, typeName) is
	/// Activator.CreateInstance(assemblyName, typeName). MetaDataRefBase (M1J.cs) calls it in
	/// LoadCustomMetaData; the two strings and the ObjectHandle it answers are that overload's, and
	/// the readable copy of the same store, Vision/Data/PatternData/MetaData.cs, creates the value
	/// with Activator.CreateInstance(type).
	/// </summary>
	internal static class FTQ
	{
		public static ObjectHandle J(string assemblyName, string typeName)
		{
			return Activator.CreateInstance(assemblyName, typeName);
		}
	}
}
