using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YFE.J(singleShape) is singleShape.TableShapeLineViewModel: its
	/// calls take the shape line table from it (TFE, its DataTable, an ITableRefShapeLine) and its line
	/// view models (JFE, its Items).
	/// </summary>
	internal static class YFE
	{
		public static ITableShapeLineViewModel J(ISingleShapeViewModel singleShape)
		{
			return singleShape.TableShapeLineViewModel;
		}
	}
}
