using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VDS.J(line) is line.IsInsertedByBindOffForSubLine: SingleShapeBusiness.ShapeUpdate.cs
	/// derives the main line's bind-off width (SME, RNS, YNS) from a sub line only where the bind-off
	/// inserted it.
	/// </summary>
	internal static class VDS
	{
		public static bool J(ITableItemShapeLineViewModel line)
		{
			return line.IsInsertedByBindOffForSubLine;
		}
	}
}
