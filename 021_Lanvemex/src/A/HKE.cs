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
	/// Call proxy of the obfuscator: HKE.J(rows, flag) is rows.IsValid = flag, as the pooled template 75 (a
	/// copy of the same steps in readable names) sets each seam allowance valid.
	/// </summary>
	internal static class HKE
	{
		public static void J(IProtectionRowsRef rows, bool value)
		{
			rows.IsValid = value;
		}
	}
}
