using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JFE.J(table) is table.Items: SingleShapeBusiness.DependentGradingPoints.cs takes the maximum and
	/// minimum of its line view models' AbsolutePositionYInCm.
	/// </summary>
	internal static class JFE
	{
		public static ReadOnlyObservableCollection<ITableItemShapeLineViewModel> J(ITableShapeLineViewModel table)
		{
			return table.Items;
		}
	}
}
