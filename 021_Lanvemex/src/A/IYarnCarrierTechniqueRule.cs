/*
 * Declares the per-row contract of a technique rule that enters yarn carriers into a pattern: test
 * applicability, enter, clear or look up by key, then apply with a colour table and knitting
 * elements.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	[Guid("F1FE6333-75C4-4BA5-A128-0943D85259D6")]
	[Description("Technikregel: Fadenführer in Muster eintragen")]
	public interface IYarnCarrierTechniqueRule : RCJ, XCJ
	{
		bool IsApplicable(IRowData row);

		/// <summary>
		/// Try-style: the result reports whether the entry was made.
		/// </summary>
		bool TryEnterYarnCarrier(IRowData row, ushort value1, ushort value2, ushort value3, ushort value4, Key16 key);

		void ClearRow(IRowData row);

		bool HasKey(IRowData row, Key16 key);

		void Apply(ITableColor colorTable, IRowData row, IKnittingElementsDataPresenter knittingElements);
	}
}
