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
	/// Call proxy of the obfuscator: SQX.J(size) is size.Id, the Guid that the templates 52 and 77 compare
	/// (LPY.J) with their size id, as the template 73 compares a size's Id.
	/// </summary>
	internal static class SQX
	{
		public static Guid J(IShapeSize size)
		{
			return size.Id;
		}
	}
}
