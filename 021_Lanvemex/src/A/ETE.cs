using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ETE.J(table) is table.Items: SingleShapeBusiness.cs takes the first grading point
	/// of the table STE gives that sits at an edge.
	/// </summary>
	internal static class ETE
	{
		public static ReadOnlyObservableCollection<ITableItemGradingPointViewModel> J(ITableGradingPointViewModel table)
		{
			return table.Items;
		}
	}
}
