using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DYS.J(shape) is shape.StartDataRefViewModel: SingleShapeBusiness.DirectionAndLineErrors.cs takes the
	/// start data of the single shape from it (VYS) to write the direction values.
	/// </summary>
	internal static class DYS
	{
		public static IStartDataRefViewModel J(ISingleShapeViewModel shape)
		{
			return shape.StartDataRefViewModel;
		}
	}
}
