using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CSY.J() is new List<int>(): SingleShapeBusiness.KnittingRangePass gives it to a List<int> of row counts that KFY then adds to; RasterizeShapeElement.Steppings's step lists are the same.
	/// </summary>
	internal static class CSY
	{
		public static List<int> J()
		{
			return new List<int>();
		}
	}
}
