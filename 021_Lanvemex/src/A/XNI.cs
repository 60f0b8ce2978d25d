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
	/// Call proxy of the obfuscator: XNI.J(metaData, flag) is metaData.SignificantSizeAffectsGrading =
	/// flag, the flag the template 112 sets first on new custom metadata.
	/// </summary>
	internal static class XNI
	{
		public static void J(CustomMetaData metaData, bool value)
		{
			metaData.SignificantSizeAffectsGrading = value;
		}
	}
}
