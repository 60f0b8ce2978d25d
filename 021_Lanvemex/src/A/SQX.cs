using System;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SQX.J(size) is size.Id: the template 73, the readable copy of the
	/// pooled template 77, compares the size's Id (its SizeKey) with the same size key.
	/// </summary>
	internal static class SQX
	{
		public static Guid J(IShapeSize size)
		{
			return size.Id;
		}
	}
}
