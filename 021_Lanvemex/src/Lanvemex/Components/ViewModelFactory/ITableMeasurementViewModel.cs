using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableRefMeasurement"/> Schicht. </summary>
    public interface ITableMeasurementViewModel : ITableRefBaseViewModel<ITableRefMeasurement, ITableItemRefMeasurement, ITableItemMeasurementViewModel>
    {
        /// <summary> Liefert eine ungenutzte Zeilenbeschriftung. </summary>
        string GetNewItemText();

        /// <summary> Validierung für <see cref="ITableItemMeasurementViewModel.LengthInCm"/>. </summary>
        IValidation LengthInCmValidation { get; }

        /// <summary> Validierung für <see cref="ITableItemMeasurementViewModel.LengthInInch"/>. </summary>
        IValidation LengthInInchValidation { get; }
        
        /// <summary> Validierung für <see cref="ITableItemMeasurementViewModel.DifferenceToNextSizeInInch"/>. </summary>
        IValidation DifferenceToNextSizeInInchValidation { get; }

        /// <summary> Validierung für <see cref="ITableItemMeasurementViewModel.DifferenceToNextSizeInCm"/>. </summary>
        IValidation DifferenceToNextSizeInCmValidation { get; }

        /// <summary> Liefert die Validierung für die Vereindeutigungen der Beschreibungen. </summary>
        IValidation GetNewMeasurementDescriptionValidation();
    }
}
