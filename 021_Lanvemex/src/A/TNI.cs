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
	/// Call proxy of the obfuscator: TNI.J(metaData, key, value) is metaData.SetCustomMetaData(key, value),
	/// as the template 112 stores its custom metadata.
	/// </summary>
	internal static class TNI
	{
		public static void J(IShapeMetaData metaData, string key, CustomMetaData value)
		{
			metaData.SetCustomMetaData(key, value);
		}
	}
}
