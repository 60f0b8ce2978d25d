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
	/// Call proxy of the obfuscator: FQX.J(size, id) is size.Id = id, as the template 73 gives the size it
	/// creates the id that SQX.J later reads.
	/// </summary>
	internal static class FQX
	{
		public static void J(IShapeSize size, Guid id)
		{
			size.Id = id;
		}
	}
}
