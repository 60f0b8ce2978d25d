using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Templates;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WMZ.J(metaData, value) is metaData.Value = value, as the template 112
	/// gives custom metadata its key list.
	/// </summary>
	internal static class WMZ
	{
		public static void J(CustomMetaData metaData, object value)
		{
			metaData.Value = value;
		}
	}
}
