/*
 * Declares the view model for one gauge's NP/MM stitch length pair: nullable NP and MM values,
 * each also offered in a region-configured form, plus a validation step size, decimal places and
 * min/max bounds for both. Changes are announced both through INotifyPropertyChanged and the typed
 * ValueChanged event.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.ComponentModel;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Declaration of a gauge item defining a NP-MM stitch length combination
    /// </summary>
    public interface ITableItemNodeStitchLengthGaugeNpMmValueViewModel : INotifyPropertyChanged, IRepositoryBindingBase
    {
        GaugeElement GaugeElement
        {
            get;
        }

        byte GaugeId
        {
            get;
        }

        double? MmValue
        {
            get; set;
        }

        double? NpValue
        {
            get; set;
        }

        IStitchLengthGaugeNpMmValue StitchLengthGaugeNpMmValue
        {
            get;
        }

        double ValidationStepSize
        {
            get;
        }

        int ValidationDecimalPlaces
        {
            get;
        }

        /// <summary>
        /// Settable counterparts of MmValue and NpValue, so a binding can go through either form of
        /// the same value.
        /// </summary>
        double? MmValueWithRegionConfiguration
        {
            get; set;
        }

        double? NpValueWithRegionConfiguration
        {
            get; set;
        }

        /// <summary>
        /// Raised alongside PropertyChanged; its argument is a StitchLengthGaugeNpMmValueProperties
        /// value rather than a property-name string.
        /// </summary>
        event EventHandler<EventArgs<StitchLengthGaugeNpMmValueProperties>> ValueChanged;

        double ValidationMaxNpValue
        {
            get;
        }

        double ValidationMinNpValue
        {
            get;
        }

        double ValidationMaxMmValue
        {
            get;
        }

        double ValidationMinMmValue
        {
            get;
        }
        void Cleanup();
    }
}
