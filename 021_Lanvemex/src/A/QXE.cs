using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QXE.J(gradingPoint) is
	/// gradingPoint.GradingPointDependenciesCollection: its calls enumerate the dependencies
	/// (IGradingPointDependencyViewModel) of a grading point.
	/// </summary>
	internal static class QXE
	{
		public static ReadOnlyObservableCollection<IGradingPointDependencyViewModel> J(ITableItemGradingPointViewModel gradingPoint)
		{
			return gradingPoint.GradingPointDependenciesCollection;
		}
	}
}
