using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SME.J(line) is line.CurveParameterForMainLineViewModel: SingleShapeBusiness.ShapeUpdate.cs
	/// sets the main line's bind-off width on it, in stitches where it is fixed (TNS, RNS), else as a
	/// percentage (YNS), and GradingPropertiesBusiness.cs its rib type; the line's one member holding these.
	/// </summary>
	internal static class SME
	{
		public static ICurveParameterRefViewModel J(ITableItemShapeLineViewModel line)
		{
			return line.CurveParameterForMainLineViewModel;
		}
	}
}
