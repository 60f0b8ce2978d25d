using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YYE.J(gradingData) is
	/// gradingData.TableControlDimensioningViewModel: SingleShapeBusiness.cs and SingleShapeBusiness.DependentGradingPoints.cs enumerate the control
	/// dimensionings of its items (JYE) as ITableItemControlDimensioningViewModel.
	/// </summary>
	internal static class YYE
	{
		public static ITableControlDimensioningViewModel J(IGradingDataViewModel gradingData)
		{
			return gradingData.TableControlDimensioningViewModel;
		}
	}
}
