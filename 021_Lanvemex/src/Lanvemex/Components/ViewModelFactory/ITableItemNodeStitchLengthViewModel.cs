/*
 * Extends the stitch length node view model with a right-carriage correction, a power tension
 * settings mode and its item view model. Per-gauge NP/MM value view models are exposed both as a
 * read-only observable collection and as the current entry.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Collections.ObjectModel;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Interface for the ViewModel of a <see cref="ITableItemRefNodeStitchLength"/> item in the node dependency list.
    /// </summary>
    public interface ITableItemNodeStitchLengthViewModel : ITableItemNodeBaseViewModel<ITableItemRefNodeStitchLength>
    {
        event EventHandler<EventArgs<TableItemRefNodeStitchLengthProperties>> NodeChanged;

        double? CorrectionRightCarriage { get; set; }

        ITableItemNodeStitchLengthGaugeNpMmValueViewModel CurrentNpMmValueViewModel { get; }

        /// <summary>
        /// Consumers cannot add or remove entries, but they do receive collection change notices.
        /// </summary>
        ReadOnlyObservableCollection<ITableItemNodeStitchLengthGaugeNpMmValueViewModel> GaugeNpMmValueViewModelCollection { get; }

        PowerTensionSettingsMode? PowerTensionSettings { get; set; }

        IPowerTensionSettingsModeItemViewModel PowerTensionSettingsViewModel { get; }
    }
}
