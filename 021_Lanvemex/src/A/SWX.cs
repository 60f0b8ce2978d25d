using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SWX.J(source) is source.SingleShapeViewModel. Its 11 calls
	/// (SingleShapeBusiness.DependentGradingPoints.cs, SingleShapeBusiness.GradingPointMoves.cs, SingleShapeBusiness.cs) pass an IShapeElementViewModel and take an ISingleShapeViewModel;
	/// no other member of that type fits every call's argument and result types.
	/// </summary>
	internal static class SWX
	{
		public static ISingleShapeViewModel J(IShapeElementViewModel source)
		{
			return source.SingleShapeViewModel;
		}
	}
}
