using System.Collections.ObjectModel;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BWX.J(line) is line.SubTableItemShapeLineCollection: SingleShapeBusiness.cs asks
	/// whether a line has child lines (Any) before it scales the children instead of the line, and
	/// walks them (LME); SingleShapeBusiness.ShapeUpdate.cs walks a line's sub lines to derive their stitch counts.
	/// </summary>
	internal static class BWX
	{
		public static ReadOnlyObservableCollection<ITableItemShapeLineViewModel> J(ITableItemShapeLineViewModel line)
		{
			return line.SubTableItemShapeLineCollection;
		}
	}
}
