using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JOF.J(shape) is shape.OriginShapeMarkPointViewModel: SingleShapeBusiness.ShapeUpdate.cs
	/// keeps it as the closure's originShapeMarkPointViewModel and refreshes the origin mark first.
	/// </summary>
	internal static class JOF
	{
		public static ITableItemShapeMarkViewModel J(ISingleShapeViewModel shape)
		{
			return shape.OriginShapeMarkPointViewModel;
		}
	}
}
