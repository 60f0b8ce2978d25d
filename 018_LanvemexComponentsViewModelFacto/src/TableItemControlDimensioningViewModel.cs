using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// This ViewModel represents a concrete content item of the control dimensioning table.
    /// </summary>
    [DebuggerDisplay("{" + nameof(DebuggerDisplay) + "}")]
    public class TableItemControlDimensioningViewModel : TableItemRefBaseViewModel<TableControlDimensioningViewModel, ITableItemRefControlDimensioning>, ITableItemControlDimensioningViewModel
    {
        /// <summary>
        /// ObservableCollection containing ViewModels of SizeSpecificControlDimensionings.
        /// </summary>
        internal AsyncObservableCollection<ISizeSpecificControlDimensioningViewModel> SizeSpecificControlDimensionings { get; } = new AsyncObservableCollection<ISizeSpecificControlDimensioningViewModel>();

        /// <summary>
        /// Defines the UIWeakEvent for the ItemChanged event, which is useful for informing the UI that a property of the item has changed.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// Initializes a new instance of the TableItemControlDimensioningViewModel class.
        /// </summary>
        /// <param name="parentViewModel">The parent ViewModel which holds all TableItemControlDimensioning ViewModels (all rows of the table).</param>
        /// <param name="tableDataItem">The DataModel of the item this ViewModel represents.</param>
        public TableItemControlDimensioningViewModel(TableControlDimensioningViewModel parentViewModel, ITableItemRefControlDimensioning tableDataItem) : base(parentViewModel, tableDataItem)
        {
            // The item subscribes to its data item here and unsubscribes in Cleanup; a view model
            // that is dropped without Cleanup stays reachable through this handler.
            this.DataItem.TableItemChanged += this.OnTableItemChanged;

            // The collection handler is attached before the initial fill, so a size-specific entry
            // the data item raises later is mirrored rather than missed.
            this.DataItem.SizeSpecificControlDimensioningDataCollectionChanged += this.OnSizeSpecificControlDimensioningCollectionChanged;
            // The initial fill adds directly instead of marshalling to the UI thread; the
            // collection is not yet exposed through the read-only wrapper below.
            this.InitSizeSpecificControlDimensionings();

            // The read-only wrapper is built over the live internal collection, so later adds and
            // removes show up to bindings without replacing this property.
            this.SizeSpecificControlDimensioningCollection = new ReadOnlyObservableCollection<ISizeSpecificControlDimensioningViewModel>(this.SizeSpecificControlDimensionings);
        }

        /// <summary>
        /// Gets a string describing the object, only used for debugging purposes;.
        /// </summary>
        public string DebuggerDisplay
        {
            // Uses the key's inner Key value; e.g. an item with key 7 shows as
            // "TableItemControlDimensioningViewModel Key : 7".
            get { return string.Format("{0} {1} : {2}", typeof(TableItemControlDimensioningViewModel).Name, nameof(this.Key), this.Key.Key); }
        }

        /// <summary>
        /// Property to get or set the key reference for the end grading point.
        /// </summary>
        public Key16 EndGradingPointKey
        {
            get { return this.DataItem.EndGradingPointKey; }
            set
            {
                // Equal values return early, so setting the same key opens no transaction and adds
                // no undo step.
                if (!this.EndGradingPointKey.Equals(value))
                {
                    // The write runs inside a transaction so it can be undone; the data item then
                    // raises TableItemChanged, which refreshes the bound properties.
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => this.DataItem.EndGradingPointKey = value);
                }
            }
        }

        /// <summary>
        /// Gets the ITableItemGradingPointViewModel that defines the end grading point of the control dimensioning.
        /// </summary>
        public ITableItemGradingPointViewModel EndGradingPointViewModel
        {
            // Looked up on every read from the grading point table three parents up; yields null
            // when no grading point has the stored key.
            get { return this.ParentViewModel.ParentViewModel.ParentViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.EndGradingPointKey)); }
        }

        /// <summary>
        /// Property to get or set whether the ControlDimensioning is horizontal.
        /// </summary>
        public bool IsHorizontal
        {
            get { return this.DataItem.IsHorizontal; }
            set
            {
                // Skips the transaction when the value is unchanged, so no empty undo step is
                // recorded.
                if (this.IsHorizontal != value)
                {
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => this.DataItem.IsHorizontal = value);
                }
            }
        }

        /// <summary>
        /// Property to get or set the offset, to be added to the offset of the grading point.
        /// </summary>
        public double Offset
        {
            get { return this.DataItem.Offset; }
            set
            {
                // Compared with Equals rather than ==, so two NaN values count as equal and
                // setting NaN again opens no transaction.
                if (!this.Offset.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => this.DataItem.Offset = value);
                }
            }
        }

        /// <summary>
        /// Gets the ViewModel for ShapeData.
        /// </summary>
        public IShapeDataViewModel ShapeDataViewModel
        {
            // The same three-level parent chain that the grading point lookups walk.
            get { return this.ParentViewModel.ParentViewModel.ParentViewModel; }
        }

        /// <summary>
        /// ReadOnly copy of ObservableCollection of SizeSpecificControlDimensioningViewModels.
        /// Can be used for UI Binding.
        /// </summary>
        public ReadOnlyObservableCollection<ISizeSpecificControlDimensioningViewModel> SizeSpecificControlDimensioningCollection { get; }

        /// <summary>
        /// Property to get or set the key of the start grading point.
        /// </summary>
        public Key16 StartGradingPointKey
        {
            get { return this.DataItem.StartGradingPointKey; }
            set
            {
                if (!this.StartGradingPointKey.Equals(value))
                {
                    // Like the other setters, the change goes to the data item in an undoable
                    // transaction; change notification comes back through OnTableItemChanged, not
                    // from here.
                    TransactionManagerHelper.UseTransaction((TransactionId)60060, () => this.DataItem.StartGradingPointKey = value);
                }
            }
        }

        /// <summary>
        /// Gets the ITableItemGradingPointViewModel that defines the starting grading point of the control dimensioning.
        /// </summary>
        public ITableItemGradingPointViewModel StartGradingPointViewModel
        {
            // Returns null when no grading point has the start key, for example after that point
            // was deleted.
            get { return this.ParentViewModel.ParentViewModel.ParentViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.StartGradingPointKey)); }
        }

        /// <summary>
        /// Gets the parent ViewModel containing this ViewModel.
        /// </summary>
        public ITableControlDimensioningViewModel TableControlDimensioningViewModel
        {
            get { return this.ParentViewModel; }
        }

        /// <summary>
        /// Method to create an instance of a SizeSpecificControlDimensioningData item.
        /// </summary>
        /// <returns>The new SizeSpecificControlDimensioningData as ISizeSpecificControlDimensioningData.</returns>
        public ISizeSpecificControlDimensioningData CreateSizeSpecificControlDimensioningData()
        {
            return this.DataItem.CreateSizeSpecificControlDimensioningData();
        }

        /// <summary>
        /// Method to add a SizeSpecificControlDimensioningData to this ViewModel.
        /// </summary>
        /// <param name="value">SizeSpecificControlDimensioningData to add.</param>
        public void AddSizeSpecificControlDimensioningData(ISizeSpecificControlDimensioningData value)
        {
            this.DataItem.AddSizeSpecificControlDimensioningData(value);
        }

        /// <summary>
        /// Method to remove the specified SizeSpecificControlDimensioningData from this ViewModel.
        /// </summary>
        /// <param name="value">SizeSpecificControlDimensioningData to remove.</param>
        /// <returns>True if SizeSpecificControlDimensioningData was removed, false otherwise.</returns>
        public bool RemoveSizeSpecificControlDimensioningData(ISizeSpecificControlDimensioningData value)
        {
            return this.DataItem.RemoveSizeSpecificControlDimensioningData(value);
        }

        /// <summary>
        /// Method to remove all SizeSpecificControlDimensioningData from this ViewModel.
        /// </summary>
        public void ClearAllSizeSpecificControlDimensioningData()
        {
            this.DataItem.ClearAllSizeSpecificControlDimensioningData();
        }

        /// <summary>
        /// Event is raised when the item inside the Change property of this ViewModel has values changed.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefControlDimensioningProperties>> ItemChanged
        {
            add { this.itemChangedUiWeakEvent.Add(value); }
            remove { this.itemChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Needed to release the resources of an object.
        /// </summary>
        public override void Cleanup()
        {
            // Each child is cleaned up before the list is cleared; once cleared, the children
            // could no longer be reached to detach their handlers.
            this.SizeSpecificControlDimensionings?.ForEach(itm => ((ICleanup)itm).Cleanup());
            Factory.ClearSyncToUiThread(this.SizeSpecificControlDimensionings);

            // Detaching both data item handlers stops later data changes from reaching this view
            // model after cleanup.
            this.DataItem.TableItemChanged -= this.OnTableItemChanged;
            this.DataItem.SizeSpecificControlDimensioningDataCollectionChanged -= this.OnSizeSpecificControlDimensioningCollectionChanged;
        }

        /// <summary>
        /// Gets a string describing the object, only used for debugging purposes;.
        /// </summary>
        /// <returns>Returns the DebuggerDisplay property.</returns>
        public override string ToString()
        {
            return this.DebuggerDisplay;
        }

        /// <summary>
        /// Method to initialize SizeSpecificControlDimensioning from the SizeSpecificControlDimensioningDataCollection of DataItem.
        /// </summary>
        private void InitSizeSpecificControlDimensionings()
        {
            foreach(var sizeSpecificControlDimensioningDataItem in this.DataItem.SizeSpecificControlDimensioningDataCollection)
            {
                this.SizeSpecificControlDimensionings.Add(new SizeSpecificControlDimensioningViewModel(this, sizeSpecificControlDimensioningDataItem));
            }
        }

        /// <summary>
        /// Event handler for the SizeSpecificControlDimensioningDataCollectionChanged event.
        /// </summary>
        /// <param name="e">EventArg with Data refering to the SizeSpecificControlDimensioningData.</param>
        private void OnSizeSpecificControlDimensioningCollectionChanged(object sender, EventArgs<SizeSpecificControlDimensioningChangeType, ISizeSpecificControlDimensioningData> e)
        {
            switch (e.FirstArgument)
            {
                case SizeSpecificControlDimensioningChangeType.Added:
                    // Added entries are marshalled to the UI thread because the data event may be
                    // raised from another thread.
                    Factory.AddSyncToUiThread(this.SizeSpecificControlDimensionings, new SizeSpecificControlDimensioningViewModel(this, e.SecondArgument));
                    break;
                case SizeSpecificControlDimensioningChangeType.Removed:
                    // Matched by reference to the data instance; if no view model wraps it, the
                    // removal is ignored.
                    var sizeSpecificControlDimensioningVm = this.SizeSpecificControlDimensionings.FirstOrDefault(itm => itm.SizeSpecificControlDimensioningData == e.SecondArgument);
                    if (sizeSpecificControlDimensioningVm != null)
                    {
                        // The entry leaves the bound collection first and is cleaned up
                        // afterwards, so the UI never shows an entry that has already been cleaned
                        // up.
                        Factory.RemoveSyncToUiThread(this.SizeSpecificControlDimensionings, sizeSpecificControlDimensioningVm);
                        ((SizeSpecificControlDimensioningViewModel)sizeSpecificControlDimensioningVm).Cleanup();
                    }
                    break;
            }
        }
        /// <summary>
        /// Event handler for the Changed event of the Change property.
        /// Raises the appropriate PropertyChanged and Changed events.
        /// </summary>
        /// <param name="eventArgs">The arguments of the event given as TableItemRefControlDimensioningProperties.</param>
        private void OnTableItemChanged(object sender, EventArgs<TableItemRefControlDimensioningProperties> eventArgs)
        {
            switch (eventArgs.Argument)
            {
                case TableItemRefControlDimensioningProperties.Key:
                    this.OnPropertyChanged(() => this.Key);
                    break;
                case TableItemRefControlDimensioningProperties.IsUsed:
                    this.OnPropertyChanged(() => this.IsUsed);
                    break;
                case TableItemRefControlDimensioningProperties.IsUsedForSave:
                    this.OnPropertyChanged(() => this.IsUsedForSave);
                    break;
                // Key changes also notify the derived grading point view model, because the view
                // model is resolved from the key on each read.
                case TableItemRefControlDimensioningProperties.StartGradingPointKey:
                    this.OnPropertyChanged(() => this.StartGradingPointKey);
                    this.OnPropertyChanged(() => this.StartGradingPointViewModel);
                    break;
                case TableItemRefControlDimensioningProperties.EndGradingPointKey:
                    this.OnPropertyChanged(() => this.EndGradingPointKey);
                    this.OnPropertyChanged(() => this.EndGradingPointViewModel);
                    break;
                case TableItemRefControlDimensioningProperties.Offset:
                    this.OnPropertyChanged(() => this.Offset);
                    break;
                case TableItemRefControlDimensioningProperties.IsHorizontal:
                    this.OnPropertyChanged(() => this.IsHorizontal);
                    break;
            }

            // Fires for every change type, including any not handled above, so ItemChanged
            // listeners see all changes.
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefControlDimensioningProperties>(eventArgs.Argument));
        }
    }
}
