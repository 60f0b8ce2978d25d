using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UOX.J(size) is size.SingleShapes: the template 73, the readable
	/// copy of the pooled template 77, searches the size's single shapes at the same step.
	/// </summary>
	internal static class UOX
	{
		public static IEnumerable<ISingleShape> J(IShapeSize size)
		{
			return size.SingleShapes;
		}
	}
}
