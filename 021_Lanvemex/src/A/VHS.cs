using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VHS.J(shape) is shape.StitchDensityTo, the reference length that
	/// the single shape's stitch densities are given per: SingleShapeBusiness.DirectionAndLineErrors.cs turns a knitting range segment's
	/// width into needles as density * width / VHS.J(aud), as SingleShapeBusiness.ShapeUpdate.cs divides a length by the grading
	/// properties' StitchDensityTo (VDT) before multiplying by the density.
	/// </summary>
	internal static class VHS
	{
		public static double J(ISingleShapeViewModel shape)
		{
			return shape.StitchDensityTo;
		}
	}
}
