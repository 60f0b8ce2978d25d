using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VWY.J(table) is table.Items: SingleShapeBusiness.KnittingRangeConversion.cs keeps the marks of the table
	/// DWY gives that are connected to the component.
	/// </summary>
	internal static class VWY
	{
		public static ReadOnlyObservableCollection<ITableItemShapeMarkViewModel> J(ITableShapeMarkViewModel table)
		{
			return table.Items;
		}
	}
}
