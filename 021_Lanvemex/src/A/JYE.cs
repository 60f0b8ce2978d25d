using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JYE.J(table) is table.Items: SingleShapeBusiness.cs and SingleShapeBusiness.DependentGradingPoints.cs filter and
	/// enumerate it as the control dimensionings (ITableItemControlDimensioningViewModel) of the table
	/// YYE gives.
	/// </summary>
	internal static class JYE
	{
		public static ReadOnlyObservableCollection<ITableItemControlDimensioningViewModel> J(ITableControlDimensioningViewModel table)
		{
			return table.Items;
		}
	}
}
