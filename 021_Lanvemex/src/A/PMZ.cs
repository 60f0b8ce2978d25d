using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PMZ.J(metaData) is metaData.Value: the template 77 reads the
	/// entry's key list back (as List<Key16>).
	/// </summary>
	internal static class PMZ
	{
		public static object J(CustomMetaData metaData)
		{
			return metaData.Value;
		}
	}
}
