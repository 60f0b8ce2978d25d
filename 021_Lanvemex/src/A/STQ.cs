using System;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: STQ.J(dataTaskRef) is dataTaskRef.Property, the enum member
	/// that names the changed value: MetaDataRefBase.Process (M1J.cs) hands it on as the metadata
	/// key, the region and table item Process methods test it against their property enums.
	/// </summary>
	internal static class STQ
	{
		public static Enum J(IDataTaskRef dataTaskRef)
		{
			return dataTaskRef.Property;
		}
	}
}
