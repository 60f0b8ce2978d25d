using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HWX.J(viewModel) is the single shape view model's SingleShape, whose key (AOE) ShapeToForm matches with the shape's.
	/// </summary>
	internal static class HWX
	{
		public static ISingleShape J(ISingleShapeViewModel viewModel)
		{
			return viewModel.SingleShape;
		}
	}
}
