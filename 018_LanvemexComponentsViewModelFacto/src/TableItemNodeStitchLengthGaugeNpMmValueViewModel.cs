/*
 * Wraps one gauge's stitch-length entry for binding. The Np and mm values are stored as hundredths
 * and exposed here as decimal numbers, and edits are written back inside a property-edit
 * transaction. The constructor subscribes to the model's Changed event, and OnItemChanged turns
 * each model change into property notifications and re-raises it through ValueChanged. The
 * region-aware properties read the parent node's design region configuration to hide whichever
 * unit that region does not use. Validation limits come from the machine attributes reached
 * through the parent chain, with fixed fallbacks when no pattern data or attributes are present.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    public class TableItemNodeStitchLengthGaugeNpMmValueViewModel : BindingBase,
        ITableItemNodeStitchLengthGaugeNpMmValueViewModel
    {
        /// <summary>
        /// Holds the ValueChanged subscribers; OnItemChanged fires it after every model change.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();
        /// <summary>
        /// Subscribing here means the model's Changed event references this view model until
        /// Cleanup removes the handler.
        /// </summary>
        public TableItemNodeStitchLengthGaugeNpMmValueViewModel(
            TableItemNodeStitchLengthViewModel parentViewModel,
            IStitchLengthGaugeNpMmValue stitchLengthGaugeNpMmValue)
        {
            ParentViewModel = parentViewModel;

            StitchLengthGaugeNpMmValue = stitchLengthGaugeNpMmValue;
            StitchLengthGaugeNpMmValue.Changed += OnItemChanged;
        }

        /// <summary>
        /// Looked up from GaugeId on every read and never cached, so the result always follows the
        /// model's current id.
        /// </summary>
        public GaugeElement GaugeElement => GaugeDefinition.Find(GaugeId);

        public byte GaugeId => StitchLengthGaugeNpMmValue.GaugeId;

        /// <summary>
        /// The model stores hundredths as a nullable integer, so a stored 125 reads as 1.25, and a
        /// null stays null through the lifted division.
        /// </summary>
        public double? MmValue
        {
            get => StitchLengthGaugeNpMmValue.MmValue / 100.0;
            set
            {
                // Skips the transaction when the value is unchanged, including null against null,
                // so binding the same value again records no edit.
                if (MmValue != value)
                {
                    ushort? newValue = null;
                    if (value.HasValue)
                    {
                        // Scales to hundredths and rounds: 3.456 becomes 345.6, is stored as 346
                        // and reads back as 3.46.
                        newValue = (ushort)Math.Round(value.Value * 100);
                    }

                    // The model changes only inside a RadPropertyEdit transaction. The model's
                    // Changed event then raises the property notifications, not this setter.
                    TransactionManagerHelper.UseTransaction(TransactionId.RadPropertyEdit,
                        () => StitchLengthGaugeNpMmValue.MmValue = newValue);
                }
            }
        }
        /// <summary>
        /// For a node tied to a region (non-zero RegionKey.Key) whose configuration does not use
        /// mm, this reads -1 instead of the value; otherwise it mirrors MmValue.
        /// NpValueWithRegionConfiguration applies the opposite test, so at most one of the two
        /// shows -1.
        /// </summary>
        public double? MmValueWithRegionConfiguration
        {
            get =>
                (ParentViewModel.RegionKey.Key != 0 && !ParentViewModel.DesignRegionViewModel.Configuration.IsStitchLengthInMM) ? -1 : MmValue;
            set
            {
                // -1 is the placeholder the getter returns, so writing it back from a bound
                // control leaves the stored value untouched. Every other value, null included,
                // goes to MmValue.
                if (!(value is -1))
                {
                    MmValue = value;
                }
            }
        }

        /// <summary>
        /// Uses the same hundredths scaling, change check and transaction path as MmValue, applied
        /// to the model's Np value.
        /// </summary>
        public double? NpValue
        {
            get => StitchLengthGaugeNpMmValue.NpValue / 100.0;
            set
            {
                if (NpValue != value)
                {
                    ushort? newValue = null;
                    if (value.HasValue)
                    {
                        newValue = (ushort)Math.Round(value.Value * 100);
                    }

                    TransactionManagerHelper.UseTransaction(TransactionId.RadPropertyEdit,
                        () => StitchLengthGaugeNpMmValue.NpValue = newValue);
                }
            }
        }
        public double? NpValueWithRegionConfiguration
        {
            get =>
                (ParentViewModel.RegionKey.Key != 0 && ParentViewModel.DesignRegionViewModel.Configuration.IsStitchLengthInMM) ? -1 : NpValue;
            set
            {
                // Ignores the -1 placeholder in the same way as the mm variant.
                if (!(value is -1))
                {
                    NpValue = value;
                }
            }
        }

        public TableItemNodeStitchLengthViewModel ParentViewModel { get; }
        public IStitchLengthGaugeNpMmValue StitchLengthGaugeNpMmValue { get; }

        /// <summary>
        /// Reads the maximum of the machine attributes' stitch-length range and converts hundredths
        /// to a decimal; for example, a stored maximum of 800 gives 8.0. Without pattern data or
        /// attributes, it returns a fixed limit from ValidationHelper.
        /// </summary>
        public double ValidationMaxNpValue
        {
            get
            {
                if (ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel != null &&
                    ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel.MachineViewModel.MachineData.Attrib !=
                    null)
                {
                    return ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel.MachineViewModel.MachineData.Attrib
                        .StitchLength.MinMaxValues().Max.NP / 100.0;
                }

                return ValidationHelper.ValueRanges.Table_StitchLength_Np_MaxValue;
            }
        }

        public double ValidationMinNpValue
        {
            get
            {
                if (ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel != null &&
                    ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel.MachineViewModel.MachineData.Attrib !=
                    null)
                {
                    return ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel.MachineViewModel.MachineData.Attrib
                        .StitchLength.MinMaxValues().Min.NP / 100.0;
                }

                return ValidationHelper.ValueRanges.Table_StitchLength_Np_MinValue;
            }
        }

        /// <summary>
        /// Uses the same lookup as the Np limits but takes the MM bound of the range.
        /// </summary>
        public double ValidationMaxMmValue
        {
            get
            {
                if (ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel != null &&
                    ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel.MachineViewModel.MachineData.Attrib !=
                    null)
                {
                    return ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel.MachineViewModel.MachineData.Attrib
                        .StitchLength.MinMaxValues().Max.MM / 100.0;
                }

                return ValidationHelper.ValueRanges.Table_StitchLength_Np_MaxValue;
            }
        }

        public double ValidationMinMmValue
        {
            get
            {
                if (ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel != null &&
                    ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel.MachineViewModel.MachineData.Attrib !=
                    null)
                {
                    return ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel.MachineViewModel.MachineData.Attrib
                        .StitchLength.MinMaxValues().Min.MM / 100.0;
                }

                return ValidationHelper.ValueRanges.Table_StitchLength_Np_MinValue;
            }
        }

        /// <summary>
        /// S-type machines edit in steps of 0.1 with one decimal place, and all others in steps of
        /// 0.05 with two. ValidationDecimalPlaces applies the same test, so the step always fits
        /// the displayed precision.
        /// </summary>
        public double ValidationStepSize
        {
            get
            {
                if (ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel != null &&
                    ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel.MachineViewModel.IsMachineSType())
                {
                    return 0.1;
                }

                return 0.05;
            }
        }

        public int ValidationDecimalPlaces
        {
            get
            {
                if (ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel != null &&
                    ParentViewModel.ParentViewModel.ParentViewModel.PatternDataViewModel.MachineViewModel.IsMachineSType())
                {
                    return 1;
                }

                return 2;
            }
        }

        /// <summary>
        /// Removes the handler added in the constructor. The parent node view model calls this from
        /// its own Cleanup and when it drops this entry.
        /// </summary>
        public void Cleanup()
        {
            StitchLengthGaugeNpMmValue.Changed -= OnItemChanged;
        }

        public event EventHandler<EventArgs<StitchLengthGaugeNpMmValueProperties>> ValueChanged
        {
            add => itemChangedUiWeakEvent.Add(value);
            remove => itemChangedUiWeakEvent.Remove(value);
        }

        /// <summary>
        /// Re-raises notifications for all six machine-dependent validation properties so bindings
        /// re-read them. The values themselves are computed on each read, so nothing else needs
        /// refreshing.
        /// </summary>
        internal void UpdateMachineData()
        {
            OnPropertyChanged(() => ValidationMinMmValue);
            OnPropertyChanged(() => ValidationMinNpValue);
            OnPropertyChanged(() => ValidationMaxNpValue);
            OnPropertyChanged(() => ValidationMaxMmValue);

            OnPropertyChanged(() => ValidationStepSize);
            OnPropertyChanged(() => ValidationDecimalPlaces);
        }

        /// <summary>
        /// Called by the parent when the region's StitchLengthInMM setting changes, so both
        /// region-aware values are re-read and the -1 placeholder moves to the other unit.
        /// </summary>
        internal void UpdateStitchLengthUsage()
        {
            OnPropertyChanged(() => MmValueWithRegionConfiguration);
            OnPropertyChanged(() => NpValueWithRegionConfiguration);
        }

        /// <summary>
        /// Notifies both the raw and the region-aware variant of the changed unit. Arguments not
        /// matched by the switch still reach ValueChanged, which is fired with the same argument
        /// for every change.
        /// </summary>
        private void OnItemChanged(object sender, EventArgs<StitchLengthGaugeNpMmValueProperties> e)
        {
            switch (e.Argument)
            {
                case StitchLengthGaugeNpMmValueProperties.MmValue:
                    OnPropertyChanged(() => MmValue);
                    OnPropertyChanged(() => MmValueWithRegionConfiguration);
                    break;
                case StitchLengthGaugeNpMmValueProperties.NpValue:
                    OnPropertyChanged(() => NpValue);
                    OnPropertyChanged(() => NpValueWithRegionConfiguration);
                    break;
            }

            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<StitchLengthGaugeNpMmValueProperties>(e.Argument));
        }
    }
}
