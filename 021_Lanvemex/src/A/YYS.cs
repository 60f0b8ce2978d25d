using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YYS.J(line, value) sets line.IsStartGeometry: SingleShapeBusiness.DirectionAndLineErrors.cs clears the
	/// flag and sets it again on the base element's lines below the start height, as the stepping
	/// info reads the start's size from the lines carrying it; SingleShapeBusiness.ShapeUpdate.cs sets it on a refresh.
	/// </summary>
	internal static class YYS
	{
		public static void J(ITableItemShapeLineViewModel line, bool value)
		{
			line.IsStartGeometry = value;
		}
	}
}
