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
	/// Call proxy of the obfuscator: PMZ.J(metaData) is metaData.Value, which the template 112 reads back
	/// as its key list.
	/// </summary>
	internal static class PMZ
	{
		public static object J(CustomMetaData metaData)
		{
			return metaData.Value;
		}
	}
}
