/*
 * Contract for a formula item: the non-null FormulaExpression, its user-format text and an NCalc
 * Expression used for calculation. Error state comes from FormulaError, ErrorParameters and
 * GetErrorMessage. It also lists the measurements or formulas it uses and carries a print-out flag
 * and an editor-open flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JetBrains.Annotations;

namespace Lanvemex.Components.ViewModelFactory
{
	public interface ITableItemFormulaViewModel : ITableItemRefMeasurementOrFormulaBaseViewModel<Data.PatternData.Tables.ITableItemRefFormula>, INotifyPropertyChanged, IComparable
	{
		NCalc.Expression CalculationExpression { get; set; }

		IEnumerable<string> ErrorParameters { get; set; }

		FormulaError FormulaError { get; set; }

		[NotNull]
		string FormulaExpression { get; set; }

		bool IsPrintOut { get; set; }

		Data.PatternData.Tables.UsedMeasurementOrFormulaReference[] UsedMeasurementOrFormula { get; set; }

		string UserFormatFormulaExpression { get; set; }

		ITableFormulaViewModel TableFormulaViewModel { get; }

		bool IsFormulaEditorOpen { get; set; }
		event System.EventHandler<System.EventArgs<Data.PatternData.Tables.TableItemRefFormulaProperties>> ItemChanged;

		string GetErrorMessage();
	}
}
