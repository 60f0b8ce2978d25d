using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: STE.J(gradingData) is gradingData.TableGradingPointViewModel:
	/// SingleShapeBusiness.cs looks for a shape point among the grading points (ITableItemGradingPointViewModel) of its
	/// items (ETE).
	/// </summary>
	internal static class STE
	{
		public static ITableGradingPointViewModel J(IGradingDataViewModel gradingData)
		{
			return gradingData.TableGradingPointViewModel;
		}
	}
}
