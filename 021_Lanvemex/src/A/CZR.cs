using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CZR.J(presenter) is presenter.Tables, the receiver of
	/// TableOfRef<ITableRefShapeMark>(kind) in CreateShapeMark and RemoveShapeMark.
	/// </summary>
	internal static class CZR
	{
		public static ITableData J(ITableDataPresenter presenter)
		{
			return presenter.Tables;
		}
	}
}
