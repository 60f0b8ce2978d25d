using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MYE.J(shape) is shape.BaseShapeElementViewModel (as IBT): SingleShapeBusiness.DirectionAndLineErrors.cs
	/// hands the base element to SingleShapeBusiness's J, which sums its start geometry's height for the start data.
	/// </summary>
	internal static class MYE
	{
		public static IShapeElementViewModel J(ISingleShapeViewModel shape)
		{
			return shape.BaseShapeElementViewModel;
		}
	}
}
