using System.Collections.ObjectModel;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RBJ.J(table) is table.Items. GradingPropertiesBusiness.cs rescales each
	/// ITableItemStitchDensityViewModel of it, SingleShapeBusiness.KnittingRangePass.cs takes the first that
	/// matches.
	/// </summary>
	internal static class RBJ
	{
		public static ReadOnlyObservableCollection<ITableItemStitchDensityViewModel> J(ITableStitchDensityViewModel table)
		{
			return table.Items;
		}
	}
}
