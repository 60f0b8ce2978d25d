using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LME.J(lines) is lines.GetEnumerator(): SingleShapeBusiness.cs and SingleShapeBusiness.ShapeUpdate.cs walk a
	/// line's sub lines (BWX) with it.
	/// </summary>
	internal static class LME
	{
		public static IEnumerator<ITableItemShapeLineViewModel> J(ReadOnlyObservableCollection<ITableItemShapeLineViewModel> lines)
		{
			return lines.GetEnumerator();
		}
	}
}
