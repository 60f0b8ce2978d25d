using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TBJ.J(gradingData) is
	/// gradingData.TableStitchDensityViewModel. GradingPropertiesBusiness.cs and SingleShapeBusiness.KnittingRangePass.cs take the
	/// stitch density items (RBJ) from it.
	/// </summary>
	internal static class TBJ
	{
		public static ITableStitchDensityViewModel J(IGradingDataViewModel gradingData)
		{
			return gradingData.TableStitchDensityViewModel;
		}
	}
}
