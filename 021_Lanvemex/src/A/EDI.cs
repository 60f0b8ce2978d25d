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
	/// Call proxy of the obfuscator: EDI.J(metaData, key) is metaData.GetCustomMetaData(key), as the
	/// template 112 reads the custom metadata 99419 (null where none is set).
	/// </summary>
	internal static class EDI
	{
		public static CustomMetaData J(IShapeMetaData metaData, string key)
		{
			return metaData.GetCustomMetaData(key);
		}
	}
}
