using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VZE.J(dimensioning) is
	/// dimensioning.ConcreteDimensioningCollection: SingleShapeBusiness.DependentGradingPoints.cs and SingleShapeBusiness.cs enumerate it as the
	/// dimensioning's IConcreteDimensioningViewModel items.
	/// </summary>
	internal static class VZE
	{
		public static ReadOnlyObservableCollection<IConcreteDimensioningViewModel> J(ITableItemDimensioningViewModel dimensioning)
		{
			return dimensioning.ConcreteDimensioningCollection;
		}
	}
}
