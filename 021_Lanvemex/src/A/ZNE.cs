using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZNE.J(dimensioning) is
	/// dimensioning.SizeSpecificDimensioningCollection: SingleShapeBusiness.ShapeUpdate.cs takes the first of its
	/// ISizeSpecificDimensioningViewModel items that matches the size.
	/// </summary>
	internal static class ZNE
	{
		public static ReadOnlyObservableCollection<ISizeSpecificDimensioningViewModel> J(ITableItemDimensioningViewModel dimensioning)
		{
			return dimensioning.SizeSpecificDimensioningCollection;
		}
	}
}
