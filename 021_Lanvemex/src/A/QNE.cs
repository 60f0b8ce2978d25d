using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QNE.J(concrete) is concrete.Offset: SingleShapeBusiness.cs negates it on a flip as
	/// the control dimensioning's offset (PNE) beside it, SingleShapeBusiness.DependentGradingPoints.cs places the dimensioning's rectangle
	/// by it, FabricPieceBusiness.ImageCopy.cs hands it on as a value.
	/// </summary>
	internal static class QNE
	{
		public static double J(IConcreteDimensioningViewModel concrete)
		{
			return concrete.Offset;
		}
	}
}
