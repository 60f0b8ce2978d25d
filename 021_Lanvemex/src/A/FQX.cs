using System;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FQX.J(size, id) sets size.Id: the template 73, the readable copy
	/// of the pooled template 77, gives the new size the size key it is looked up by.
	/// </summary>
	internal static class FQX
	{
		public static void J(IShapeSize size, Guid id)
		{
			size.Id = id;
		}
	}
}
