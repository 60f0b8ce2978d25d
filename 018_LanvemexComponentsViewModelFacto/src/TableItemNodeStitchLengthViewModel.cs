/*
 * Presents one stitch-length table node and keeps a child view model for each of its per-gauge
 * Np/mm entries. The constructor subscribes to the node's NodeChanged and ValuesChanged events and
 * builds the initial children. When the node belongs to a design region, it also listens for that
 * region's configuration changes. Node changes become property notifications and are re-raised
 * through NodeChanged, added or removed entries create or drop child view models on the UI thread,
 * and a change to the region's mm setting is pushed down to every child. Cleanup detaches these
 * subscriptions, including the children's.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    public class TableItemNodeStitchLengthViewModel : TableItemNodeBaseViewModel<ITableItemRefNodeStitchLength>,
        ITableItemNodeStitchLengthViewModel
    {
        /// <summary>
        /// Holds the NodeChanged subscribers; OnNodeChanged fires it after every node change.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// Mutable store of the children, which the view reads through
        /// GaugeNpMmValueViewModelCollection. Every item this class adds is a concrete
        /// TableItemNodeStitchLengthGaugeNpMmValueViewModel, which
        /// OnDesignRegionConfigurationChanged relies on when it casts.
        /// </summary>
        public AsyncObservableCollection<ITableItemNodeStitchLengthGaugeNpMmValueViewModel> GaugeNpMmValueItems { get; } =
            new AsyncObservableCollection<ITableItemNodeStitchLengthGaugeNpMmValueViewModel>();

        public TableItemNodeStitchLengthViewModel(TableItemStitchLengthViewModel parentViewModel,
            ITableItemRefNodeStitchLength node) : base(node)
        {
            ParentViewModel = parentViewModel;

            // Both subscriptions are removed in Cleanup; until then the node's events reference
            // this view model.
            NodeItem.NodeChanged += OnNodeChanged;
            NodeItem.ValuesChanged += OnCollectionChanged;
            // The read-only wrapper is a view over GaugeNpMmValueItems, so later adds and removes
            // show through it.
            GaugeNpMmValueViewModelCollection =
                new ReadOnlyObservableCollection<ITableItemNodeStitchLengthGaugeNpMmValueViewModel>(GaugeNpMmValueItems);

            InitGaugeNpMmValues();

            // DesignRegionViewModel is computed on each access. A node with no region data, or
            // with no pattern data to search, gets no configuration subscription.
            if (DesignRegionViewModel != null)
            {
                DesignRegionViewModel.ConfigurationViewModel.ConfigurationChanged += OnDesignRegionConfigurationChanged;
            }
        }

        public double? CorrectionRightCarriage
        {
            // Stored as signed hundredths: a stored -37 reads as -0.37, and setting -0.37 rounds
            // -37.0 back to -37.
            get => NodeItem.CorrectionRightCarriage / 100.0;
            set
            {
                if (CorrectionRightCarriage != value)
                {
                    short? newValue = null;
                    if (value.HasValue)
                    {
                        newValue = (short)Math.Round(value.Value * 100);
                    }

                    TransactionManagerHelper.UseTransaction(TransactionId.RadPropertyEdit,
                        () => NodeItem.CorrectionRightCarriage = newValue);
                }
            }
        }

        public ITableItemNodeStitchLengthGaugeNpMmValueViewModel CurrentNpMmValueViewModel
        {
            get
            {
                // Reaches the pattern data through two parent levels and returns the child whose
                // GaugeId matches the machine's current gauge. Returns null when no child matches
                // or when that ancestor is not pattern data.
                if (ParentViewModel.ParentViewModel.ParentViewModel is IPatternDataViewModel modelViewModel)
                {
                    byte gaugeId = ((PatternDataViewModel)modelViewModel).MachineViewModel.MachineData.Attrib.Gauges.GaugeId;
                    return GaugeNpMmValueItems.FirstOrDefault(itm => itm.GaugeId == gaugeId);
                }

                return null;
            }
        }
        
        public ReadOnlyObservableCollection<ITableItemNodeStitchLengthGaugeNpMmValueViewModel>
            GaugeNpMmValueViewModelCollection { get; }

        public TableItemStitchLengthViewModel ParentViewModel { get; }

        public PowerTensionSettingsMode? PowerTensionSettings
        {
            get => NodeItem.PowerTensionSettings;
            set
            {
                if (PowerTensionSettings != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.RadPropertyEdit,
                        () => NodeItem.PowerTensionSettings = value);
                }
            }
        }

        /// <summary>
        /// Looks up the factory's list entry with the same mode value; null when no mode is set or
        /// no entry matches.
        /// </summary>
        public IPowerTensionSettingsModeItemViewModel PowerTensionSettingsViewModel
        {
            get
            {
                if (PowerTensionSettings != null)
                {
                    return ViewModel.Factory.GetPowerTensionSettingsModeViewModel().Items.FirstOrDefault(
                        itm => itm.Value == PowerTensionSettings.Value);
                }

                return null;
            }
        }

        public event EventHandler<EventArgs<TableItemRefNodeStitchLengthProperties>> NodeChanged
        {
            add => itemChangedUiWeakEvent.Add(value);
            remove => itemChangedUiWeakEvent.Remove(value);
        }

        /// <summary>
        /// Recomputed on every read by finding the node's region data and matching it by reference
        /// against the pattern's region view models. Returns null if the node has no region data,
        /// the pattern data is missing, or no view model matches.
        /// </summary>
        public sealed override IDesignRegionViewModel DesignRegionViewModel =>
            NodeItem.FindDesignRegionData()
                is IDesignRegionData regionData
                ? ParentViewModel.ParentViewModel.PatternDataViewModel?.DesignRegionViewModelCollection.FirstOrDefault(
                    itm => itm.RegionData == regionData)
                : null;


        public override void Cleanup()
        {
            NodeItem.NodeChanged -= OnNodeChanged;
            NodeItem.ValuesChanged -= OnCollectionChanged;

            // Each child holds a handler on its own model entry, so each one is cleaned up as
            // well. The children stay in the collection.
            foreach (var item in GaugeNpMmValueItems)
            {
                item.Cleanup();
            }

            if (DesignRegionViewModel != null)
            {
                DesignRegionViewModel.ConfigurationViewModel.ConfigurationChanged -= OnDesignRegionConfigurationChanged;
            }
        }

        private void InitGaugeNpMmValues()
        {
            foreach (IStitchLengthGaugeNpMmValue gaugeStitchLength in NodeItem.GaugeNpMmValues)
            {
                TableItemNodeStitchLengthGaugeNpMmValueViewModel vm =
                    new TableItemNodeStitchLengthGaugeNpMmValueViewModel(this, gaugeStitchLength);
                GaugeNpMmValueItems.Add(vm);
            }
        }

        /// <summary>
        /// Mirrors changes in the node's entry list. Added wraps the new entry and adds it on the
        /// UI thread. Removed finds the child by model reference, removes it on the UI thread and
        /// cleans it up, and skips an entry that has no child. Other change types are ignored.
        /// </summary>
        private void OnCollectionChanged(object sender,
            EventArgs<TableItemRefNodeStitchLengthValuesChangeType, IStitchLengthGaugeNpMmValue> e)
        {
            switch (e.FirstArgument)
            {
                case TableItemRefNodeStitchLengthValuesChangeType.Added:
                    var vm = new TableItemNodeStitchLengthGaugeNpMmValueViewModel(this, e.SecondArgument);
                    Factory.AddSyncToUiThread(GaugeNpMmValueItems, vm);
                    break;
                case TableItemRefNodeStitchLengthValuesChangeType.Removed:
                    ITableItemNodeStitchLengthGaugeNpMmValueViewModel itemViewModel =
                        GaugeNpMmValueItems.FirstOrDefault(itm => itm.StitchLengthGaugeNpMmValue == e.SecondArgument);
                    if (itemViewModel != null)
                    {
                        Factory.RemoveSyncToUiThread(GaugeNpMmValueItems, itemViewModel);
                        itemViewModel.Cleanup();
                    }

                    break;
            }
        }

        /// <summary>
        /// Only the StitchLengthInMM setting affects the children, so each one re-raises its
        /// region-aware values.
        /// </summary>
        private void OnDesignRegionConfigurationChanged(object sender, EventArgs<ConfigurationProperties> e)
        {
            switch (e.Argument)
            {
                case ConfigurationProperties.StitchLengthInMM:
                    foreach (var item in GaugeNpMmValueItems)
                        ((TableItemNodeStitchLengthGaugeNpMmValueViewModel)item).UpdateStitchLengthUsage();
                    break;
            }
        }

        /// <summary>
        /// Raises notifications for the properties tied to the changed argument.
        /// PowerTensionSettings raises two, since the looked-up list entry depends on it. Every
        /// argument, matched or not, is then forwarded to NodeChanged.
        /// </summary>
        private void OnNodeChanged(object sender, EventArgs<TableItemRefNodeStitchLengthProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemRefNodeStitchLengthProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;
                case TableItemRefNodeStitchLengthProperties.PowerTensionSettings:
                    OnPropertyChanged(() => PowerTensionSettings);
                    OnPropertyChanged(() => PowerTensionSettingsViewModel);
                    break;
                case TableItemRefNodeStitchLengthProperties.CorrectionRightCarriage:
                    OnPropertyChanged(() => CorrectionRightCarriage);
                    break;
            }

            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefNodeStitchLengthProperties>(e.Argument));
        }

    }
}
