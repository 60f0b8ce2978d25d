using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PTQ.J(customMetaData) is customMetaData.GetEnumerator().
	/// MetaDataRefBase (M1J.cs) calls it for the foreach over the custom metadata in CopyTo,
	/// HasSavableCustomMetaData and SaveCustomMetaData.
	/// </summary>
	internal static class PTQ
	{
		public static Dictionary<string, CustomMetaData>.Enumerator J(Dictionary<string, CustomMetaData> customMetaData)
		{
			return customMetaData.GetEnumerator();
		}
	}
}
