using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IBT.J(source) is source.BaseShapeElementViewModel. Its 2 calls
	/// (SingleShapeBusiness.DirectionAndLineErrors.cs, SingleShapeBusiness.KnittingRangePass.cs) pass an ISingleShapeViewModel and take an
	/// IShapeElementViewModel; no other member of that type fits every call's argument and result
	/// types.
	/// </summary>
	internal static class IBT
	{
		public static IShapeElementViewModel J(ISingleShapeViewModel source)
		{
			return source.BaseShapeElementViewModel;
		}
	}
}
