/*
 * Manages the stitch-length table for the UI. It wraps each data item in a
 * TableItemStitchLengthViewModel, gathers their changes into one table-level ItemChanged event,
 * and keeps two flags for whether any region uses Np or mm stitch lengths. The constructor hooks
 * machine changes when the parent is a pattern data presenter, then wraps every item already in
 * DataTable. On a machine change, each gauge value view model below every item and node is told to
 * refresh its machine data. Cleanup removes the machine hook before the base cleanup.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
    public class TableStitchLengthViewModel : TableRefParameterBaseViewModel<ITableRefStitchLength, ITableItemRefStitchLength, ITableItemStitchLengthViewModel, ITableItemRefNodeStitchLength, ITableItemNodeStitchLengthViewModel>,
                                              ITableStitchLengthViewModel
    {
        #region From AutoProperty.cs

        /// <summary>
        /// Backing field for AnyRegionUseStitchLengthNp, written through its setter.
        /// </summary>
        private bool anyRegionUseStitchLengthNp;

        #endregion

        #region From AutoProperty.cs

        private bool anyRegionUseStitchLengthMm;

        #endregion

        #region Lazy loaded Statics

        #endregion

        #region fields

        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();
        /// <summary>
        /// Raised with null event args whenever either usage flag changes value.
        /// </summary>
        private readonly UiWeakEvent npMmUsageChangedUiWeakEvent = new UiWeakEvent();

        #endregion

        #region Constructor

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="parentViewModel"></param>
        /// <param name="table"></param>
        public TableStitchLengthViewModel(TablePresenterViewModel parentViewModel, ITableRefStitchLength table)
            : base(parentViewModel, table)
        {
            ParentViewModel = parentViewModel;
            // Only a pattern data presenter gets the machine hook. For any other
            // presenter type PatternDataViewModel stays null, and Cleanup checks for that.
            if (ParentViewModel.TableDataPresenterType == TableDataPresenterType.PatternData)
            {
                PatternDataViewModel = (PatternDataViewModel)ParentViewModel;
                PatternDataViewModel.MachineViewModel.MachineChanged += OnMachineChanged;
            }

            // Builds view models for rows that existed before construction; OnItemAdded skips any
            // data item that is already wrapped.
            foreach (var itemRefNodeStitchLength in DataTable)
            {
                OnItemAdded(itemRefNodeStitchLength);
            }
        }

        #endregion

        public bool AnyRegionUseStitchLengthNp
        {
            get
            {
                return anyRegionUseStitchLengthNp;
            }
            set
            {
                // Fires NpMmUsageChanged only on a real change and before the property
                // notification; setting the current value raises nothing.
                if (this.AnyRegionUseStitchLengthNp != value)
                {
                    anyRegionUseStitchLengthNp = value;
                    npMmUsageChangedUiWeakEvent.FireEvent(this, null);
                    base.OnAutoPropertyChanged("AnyRegionUseStitchLengthNp");
                }
            }
        }

        public bool AnyRegionUseStitchLengthMm
        {
            get
            {
                return anyRegionUseStitchLengthMm;
            }
            set
            {
                // Mirrors the Np flag: a change fires NpMmUsageChanged first and then the
                // auto-property notification.
                if (this.AnyRegionUseStitchLengthMm != value)
                {
                    anyRegionUseStitchLengthMm = value;
                    npMmUsageChangedUiWeakEvent.FireEvent(this, null);
                    base.OnAutoPropertyChanged("AnyRegionUseStitchLengthMm");
                }
            }
        }

        public IPatternDataViewModel PatternDataViewModel { get; }

        #region members

        /// <summary>
        /// Creates a new item
        /// </summary>
        /// <returns></returns>
        public override ITableItemRefStitchLength CreateItem()
        {
            return base.CreateItem();
        }
        
        public event EventHandler<EventArgs<ITableItemStitchLengthViewModel, TableItemRefStitchLengthProperties>> ItemChanged
        {
            add
            {
                itemChangedUiWeakEvent.Add(value);
            }
            remove
            {
                itemChangedUiWeakEvent.Remove(value);
            }
        }

        public event EventHandler NpMmUsageChanged
        {
            add
            {
                npMmUsageChangedUiWeakEvent.Add(value);
            }
            remove
            {
                npMmUsageChangedUiWeakEvent.Remove(value);
            }
        }

        /// <summary>
        /// Cleans up the viewmodel before garbage collecting.
        /// </summary>
        public override void Cleanup()
        {
            if (PatternDataViewModel != null)
                PatternDataViewModel.MachineViewModel.MachineChanged -= OnMachineChanged;

            base.Cleanup();
        }

        #endregion

        #region private members

        #region eventhandling

        /// <summary>
        /// Called by each item view model after its own event fires. It rewraps the property so
        /// subscribers receive both the changed item and which property changed.
        /// </summary>
        internal void FireItemChangeEvent(TableItemStitchLengthViewModel tableItemStitchLengthViewModel, EventArgs<TableItemRefStitchLengthProperties> e)
        {
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemStitchLengthViewModel, TableItemRefStitchLengthProperties>(tableItemStitchLengthViewModel, e.Argument));
        }

        #endregion

        #region helper

        /// <summary>
        /// Search and creates a new viewModel
        /// </summary>
        protected sealed override ITableItemStitchLengthViewModel OnItemAdded(ITableItemRefStitchLength item)
        {
            // Duplicate check by data-item reference against MyItems: a match returns null and
            // creates nothing.
            if (this.MyItems.All(itm => itm.DataItem != item))
            {
                var viewmodel = new TableItemStitchLengthViewModel(this, item);
                // The new item view model is added to InternalItems through
                // Factory.AddSyncToUiThread rather than directly.
                Factory.AddSyncToUiThread(InternalItems, viewmodel);
                return viewmodel;
            }
            return null;
        }

        /// <summary>
        /// Sets the basic informations for the table.
        /// </summary>
        protected override void SetBaseInformation()
        {
            // The title comes from the translation table under the key "NPTableTitle"; the colour
            // is the stitch-length group default.
            DisplayName = Translation["NPTableTitle"].ToString();
            BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupStichLength;
        }

        /// <summary>
        /// Called when the machine has been changed.
        /// </summary>
        private void OnMachineChanged(object sender, EventArgs<MachineChangedMessage> e)
        {
            foreach (var item in InternalItems)
            {
                foreach (var node in item.NodeViewModelCollection)
                {
                    // The foreach casts each gauge entry to the concrete class to reach
                    // UpdateMachineData; nodes without gauge values are passed over.
                    foreach (TableItemNodeStitchLengthGaugeNpMmValueViewModel gaugeViewModel in node.GaugeNpMmValueViewModelCollection)
                    {
                        gaugeViewModel.UpdateMachineData();
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
