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
	/// Call proxy of the obfuscator: HMZ.J() is new CustomMetaData(), as the template 112 makes the custom
	/// metadata it sets.
	/// </summary>
	internal static class HMZ
	{
		public static CustomMetaData J()
		{
			return new CustomMetaData();
		}
	}
}
