/*
 * Formula table view model; GetNewItemText supplies text for a new item and
 * GetNewFormulaDescriptionValidation returns an IValidation for a new description.
 */
using System.ComponentModel;
using Lanvemex.Components.Business;

namespace Lanvemex.Components.ViewModelFactory
{
	public interface ITableFormulaViewModel : ITableRefBaseViewModel<Data.PatternData.Tables.ITableRefFormula, Data.PatternData.Tables.ITableItemRefFormula, ITableItemFormulaViewModel>, INotifyPropertyChanged
	{
		string GetNewItemText();
      
		IValidation GetNewFormulaDescriptionValidation();

	}
}
