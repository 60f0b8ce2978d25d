using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OTE.J(grouping) is grouping.GradingPointCollection: SingleShapeBusiness.GradingPointMoves.cs
	/// enumerates it (UTE) as the grading points of a group ("every member of the group gets the same
	/// flag").
	/// </summary>
	internal static class OTE
	{
		public static ReadOnlyObservableCollection<ITableItemGradingPointViewModel> J(ITableItemGradingPointGroupingViewModel grouping)
		{
			return grouping.GradingPointCollection;
		}
	}
}
