using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GTZ.J(mark, position) sets mark.Position: the template 73, the
	/// readable copy of the pooled template 77, sets the mark's position at the same step.
	/// </summary>
	internal static class GTZ
	{
		public static void J(ITableItemRefShapeMark mark, Position<double> position)
		{
			mark.Position = position;
		}
	}
}
