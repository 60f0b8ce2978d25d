/*
 * Dimensioning table view model on the table base, exposing five IValidation objects: lengths in
 * centimetres and inches, and corrections in centimetres, inches and stitches.
 */
using System.ComponentModel;
using Lanvemex.Components.Business;

namespace Lanvemex.Components.ViewModelFactory
{
	public interface ITableDimensioningViewModel : ITableRefBaseViewModel<Data.PatternData.Tables.ITableRefDimensioning, Data.PatternData.Tables.ITableItemRefDimensioning, ITableItemDimensioningViewModel>, INotifyPropertyChanged
	{
		IValidation LengthInCmValidation { get; }

		IValidation LengthInInchValidation { get; }

		IValidation CorrectionInCmValidation { get; }

		IValidation CorrectionInInchValidation { get; }

		IValidation CorrectionInStitchesValidation { get; }

	}
}
