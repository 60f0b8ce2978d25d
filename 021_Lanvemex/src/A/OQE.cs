using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OQE.J(position) is position.IsShapeLine: SingleShapeBusiness.KnittingRangeConversion.cs and SingleShapeBusiness.GradingPointMoves.cs
	/// cast the position to a shape line view model where it holds and to a shape mark view model
	/// otherwise.
	/// </summary>
	internal static class OQE
	{
		public static bool J(ITableItemRefPositionInfoBaseViewModel position)
		{
			return position.IsShapeLine;
		}
	}
}
