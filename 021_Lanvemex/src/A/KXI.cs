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
	/// Call proxy of the obfuscator: KXI.J(size, flag) is size.IsBase = flag: the templates 73 and 112
	/// (readable copies of the same steps) make the size they create the base size.
	/// </summary>
	internal static class KXI
	{
		public static void J(IShapeSize size, bool value)
		{
			size.IsBase = value;
		}
	}
}
