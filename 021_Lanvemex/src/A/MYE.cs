using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MYE.J(shape) is shape.BaseShapeElementViewModel (as IBT): CFV.DirectionAndLineErrors.cs
	/// hands the base element to CFV's J, which sums its start geometry's height for the start data.
	/// </summary>
	internal static class MYE
	{
		public static IShapeElementViewModel J(ISingleShapeViewModel shape)
		{
			return shape.BaseShapeElementViewModel;
		}
	}
}
