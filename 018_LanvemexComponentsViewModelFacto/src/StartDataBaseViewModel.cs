using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// basis viewmodel for a startdataref viewmodel
    /// </summary>
    public abstract class StartDataBaseViewModel : BindingBase, ICleanup, IStartDataRefViewModel
    {
       
        
        
        #region private variables

            /// <summary>
            /// The itemChangedUiWeakEvent.
            /// </summary>
            private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

            /// <summary>
            /// The multiStepNarrowingCollectionUiWeakEvent.
            /// </summary>
            private readonly UiWeakEvent multiStepNarrowingCollectionUiWeakEvent = new UiWeakEvent();

            /// <summary>
            /// The multiStepWideningCollectionUiWeakEvent.
            /// </summary>
            private readonly UiWeakEvent multiStepWideningCollectionUiWeakEvent = new UiWeakEvent();

        #endregion private variables


        /// <summary>
        /// Initializes a new instance of the <see cref="StartDataBaseViewModel" /> class.
        /// </summary>
        /// <param name="startDataRef">The start data reference.</param>
        protected StartDataBaseViewModel(IStartDataRef startDataRef)
        {
            // The wrapped data object is stored before any handler is attached, so the handlers
            // below can always read StartDataRef; the subscriptions made here stay until Cleanup
            // removes them.
            this.StartDataRef = startDataRef;
            // Every property change on the data is routed through OnStartDataChanged, which raises
            // PropertyChanged for bound views and then passes the same event on to ItemChanged
            // listeners.
            this.StartDataRef.Changed += this.OnStartDataChanged;
            // Collection changes get their own handlers because they carry a change type and the
            // affected item rather than a property name.
            StartDataRef.MultiStepNarrowingItemsCollectionChanged += OnMultiStepNarrowingCollectionChanged;
            StartDataRef.MultiStepWideningItemsCollectionChanged += OnMultiStepWideningCollectionChanged;

        }

        /// <summary>
        /// Occurs when [item changed].
        /// provides the startdata changes to parent, to set flags
        /// </summary>
        public event EventHandler<EventArgs<StartDataRefProperties>> ItemChanged
        {
            add
            {
                // Handlers are kept by a UiWeakEvent rather than a plain delegate field, so
                // listeners are stored and raised through that helper.
                this.itemChangedUiWeakEvent.Add(value);
            }

            remove
            {
                this.itemChangedUiWeakEvent.Remove(value);
            }
        }

        /// <summary> Occurs when [multi step narrowing collection changed]. </summary>
        public event EventHandler<EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef>> MultiStepNarrowingCollectionChanged
        {
            add => multiStepNarrowingCollectionUiWeakEvent.Add(value);
            remove => multiStepNarrowingCollectionUiWeakEvent.Remove(value);
        }
        
        /// <summary> Occurs when [multi step widening collection changed]. </summary>
        public event EventHandler<EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef>> MultiStepWideningCollectionChanged { add => multiStepWideningCollectionUiWeakEvent.Add(value); remove => multiStepWideningCollectionUiWeakEvent.Remove(value); }

        // ReSharper disable MemberCanBePrivate.Global
        /// <summary>
        /// Gets the start data reference.
        /// </summary>
        /// <value>
        /// The start data reference.
        /// </value>
        public IStartDataRef StartDataRef { get; }

        /// <summary>
        /// Gets or sets the color key.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public Key16 ColorKey
        {
            get => this.StartDataRef.ColorKey;
            set
            {
                // Only the Key part is compared, so assigning a value whose Key matches the
                // current one opens no transaction and raises no change.
                if (this.ColorKey.Key != value.Key)
                {
                    // The write runs inside a Fabric transaction; the change notification for
                    // views comes back later through OnStartDataChanged, not from this setter.
                    TransactionManagerHelper.UseTransaction(TransactionId.Fabric, () => this.StartDataRef.ColorKey = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the doubling element key or id.
        /// </summary>
        /// <value>
        /// The doubling element key or id.
        /// </value>
        public UnionKeyOrId DoublingElementKeyOrId
        {
            get => this.StartDataRef.DoublingElementKeyOrId;
            set
            {
                // Unchanged values are skipped so that no empty transaction is opened and no
                // redundant change event is raised.
                if (this.DoublingElementKeyOrId != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Fabric, () => this.StartDataRef.DoublingElementKeyOrId = value);
                }
            }
        }

        /// <summary>
        /// Gets the doubling element view model.
        /// </summary>
        /// <value>
        /// The doubling element view model.
        /// </value>
        public IKnittingElementItemViewModel DoublingElementViewModel => ViewModel.Factory.GetKnittingElementViewModel().GetKnittingElementViewModel(this.DoublingElementKeyOrId);

        /// <summary>
        /// Gets or sets the doubling excess width left.
        /// </summary>
        /// <value>
        /// The doubling excess width left.
        /// </value>
        public UInt16 DoublingExcessWidthLeft
        {
            get => this.StartDataRef.DoublingExcessWidthLeft;
            set
            {
                if (this.DoublingExcessWidthLeft != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Fabric, () => this.StartDataRef.DoublingExcessWidthLeft = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the doubling excess width right.
        /// </summary>
        /// <value>
        /// The doubling excess width right.
        /// </value>
        public UInt16 DoublingExcessWidthRight
        {
            get => this.StartDataRef.DoublingExcessWidthRight;
            set
            {
                if (this.DoublingExcessWidthRight != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Fabric, () => this.StartDataRef.DoublingExcessWidthRight = value);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the inverse doubling element key or id.
        /// </summary>
        /// <value>
        /// The inverse doubling element key or id.
        /// </value>
        public UnionKeyOrId InverseDoublingElementKeyOrId
        {
            get => this.StartDataRef.InverseDoublingElementKeyOrId;
            set
            {
                if (this.InverseDoublingElementKeyOrId != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Fabric, () => this.StartDataRef.InverseDoublingElementKeyOrId = value);
                }
            }
        }

        /// <summary>
        /// Gets the inverse doubling element view model.
        /// </summary>
        /// <value>
        /// The inverse doubling element view model.
        /// </value>
        public IKnittingElementItemViewModel InverseDoublingElementViewModel => ViewModel.Factory.GetKnittingElementViewModel().GetKnittingElementViewModel(this.InverseDoublingElementKeyOrId);

        /// <summary> Gets the multi step narrowing items. </summary>
        /// <value> The multi step narrowing items. </value>
        public IEnumerable<IMultiStepNarrowingItemRef> MultiStepNarrowingItems => StartDataRef.MultiStepNarrowingItems;

        /// <summary> Gets the multi step widening items. </summary>
        /// <value> The multi step widening items. </value>
        public IEnumerable<IMultiStepWideningItemRef> MultiStepWideningItems => StartDataRef.MultiStepWideningItems;

        /// <summary>
        /// Gets or sets a value indicating whether [use doubling].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use doubling]; otherwise, <c>false</c>.
        /// </value>
        public bool UseDoubling
        {
            get => this.StartDataRef.UseDoubling;
            set
            {
                if (this.UseDoubling != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Fabric, () => this.StartDataRef.UseDoubling = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use inverse doubling].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use inverse doubling]; otherwise, <c>false</c>.
        /// </value>
        public bool UseInverseDoubling
        {
            get => this.StartDataRef.UseInverseDoubling;
            set
            {
                if (this.UseInverseDoubling != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Fabric, () => this.StartDataRef.UseInverseDoubling = value);
                }
            }
        }

        /// <summary> Adds the multi step narrowing item. </summary>
        /// <param name="item"> The item. </param>
        public void AddMultiStepNarrowingItem(IMultiStepNarrowingItemRef item) => StartDataRef.AddMultiStepNarrowingItem(item);

        /// <summary> Adds the multi step widening item. </summary>
        /// <param name="item"> The item. </param>
        public void AddMultiStepWideningItem(IMultiStepWideningItemRef item) => StartDataRef.AddMultiStepWideningItem(item);

        /// <summary> Creates the multi step narrowing item. </summary>
        /// <returns> IMultiStepNarrowingItemRef. </returns>
        public IMultiStepNarrowingItemRef CreateMultiStepNarrowingItem() => StartDataRef.CreateMultiStepNarrowingItem();

        /// <summary> Creates the multi step widening item. </summary>
        /// <returns> IMultiStepWideningItemRef. </returns>
        public IMultiStepWideningItemRef CreateMultiStepWideningItem() => StartDataRef.CreateMultiStepWideningItem();

        /// <summary> Deletes the multi step narrowing item. </summary>
        /// <param name="item"> The item. </param>
        public void DeleteMultiStepNarrowingItem(IMultiStepNarrowingItemRef item) => StartDataRef.DeleteMultiStepNarrowingItem(item);

        /// <summary> Deletes the multi step widening item. </summary>
        /// <param name="item"> The item. </param>
        public void DeleteMultiStepWideningItem(IMultiStepWideningItemRef item) => StartDataRef.DeleteMultiStepWideningItem(item);

        /// <summary>
        /// Gets or sets the start element key or id.
        /// </summary>
        /// <value>
        /// The start element key or id.
        /// </value>
        public UnionKeyOrId StartElementKeyOrId
        {
            get => this.StartDataRef.StartElementKeyOrId;
            set
            {
                if (this.StartElementKeyOrId != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Fabric, () => this.StartDataRef.StartElementKeyOrId = value);
                }
            }
        }

        /// <summary>
        /// Gets the start element view model.
        /// </summary>
        /// <value>
        /// The start element view model.
        /// </value>
        public IKnittingElementItemViewModel StartElementViewModel => ViewModel.Factory.GetKnittingElementViewModel().GetKnittingElementViewModel(this.StartElementKeyOrId);

        /// <summary>
        /// Gets or sets the start row range mark keys.
        /// </summary>
        /// <value>
        /// The start row range mark keys.
        /// </value>
        public Key16[] StartRowRangeMarkKeys
        {
            get => this.StartDataRef.StartRowRangeMarkKeys;
            set
            {
                // This compares array references, not contents, so a new array with the same keys
                // still opens a transaction.
                if (this.StartRowRangeMarkKeys != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Fabric, () => this.StartDataRef.StartRowRangeMarkKeys = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the rs1.
        /// </summary>
        /// <value>
        /// The rs1.
        /// </value>
        public UInt16 Rs1
        {
            get => this.StartDataRef.Rs1;
            set
            {
                if (this.Rs1 != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Fabric, () => this.StartDataRef.Rs1 = value);
                }
            }
        }

        /// <summary>
        /// free own ressources
        /// </summary>
        public void Cleanup()
        {
            // Cleanup must remove exactly the three handlers added in the constructor; without it
            // the data object keeps a reference to this view model through its events.
            this.StartDataRef.Changed -= this.OnStartDataChanged;
            StartDataRef.MultiStepNarrowingItemsCollectionChanged -= OnMultiStepNarrowingCollectionChanged;
            StartDataRef.MultiStepWideningItemsCollectionChanged -= OnMultiStepWideningCollectionChanged;
        }

        // ReSharper restore MemberCanBePrivate.Global

        /// <summary>
        /// Called when [language changed].
        /// </summary>
        public virtual void OnLanguageChanged() 
            => this.OnPropertyChanged(() => this.Translation);
        
        /// <summary>
        /// Fires the item changed event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs&lt;StartDataRefProperties&gt;" /> instance containing the event data.</param>
        protected virtual void FireItemChangedEvent(EventArgs<StartDataRefProperties> e)
            => itemChangedUiWeakEvent.FireEvent(this, e);

        /// <summary> Fire multi step narrowing collection event. </summary>
        /// <param name="e"> The EventArgs to process. </param>
        protected virtual void FireMultiStepNarrowingCollectionEvent(EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef> e)
            => multiStepNarrowingCollectionUiWeakEvent.FireEvent(this, e);
        
        /// <summary> Fire multi step widening collection event. </summary>
        /// <param name="e"> The EventArgs to process. </param>
        protected virtual void FireMultiStepWideningCollectionEvent(EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef> e)
            => multiStepWideningCollectionUiWeakEvent.FireEvent(this, e);

        /// <summary>
        /// Called when [multi step narrowing collection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnMultiStepNarrowingCollectionChanged(object sender, EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef> e)
        {
            // Added and Removed both refresh the whole MultiStepNarrowingItems binding; any other
            // change type raises no property change here but is still forwarded below.
            switch (e.FirstArgument)
            {
                case MultiStepNarrowingItemsChangeType.Added:
                    OnPropertyChanged(() => this.MultiStepNarrowingItems);
                    break;
                case MultiStepNarrowingItemsChangeType.Removed:
                    OnPropertyChanged(() => this.MultiStepNarrowingItems);
                    break;
            }

            // Forwarding happens for every change type, after the binding refresh.
            FireMultiStepNarrowingCollectionEvent(e);
        }

        /// <summary>
        /// Called when [multi step widening collection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnMultiStepWideningCollectionChanged(object sender, EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef> e)
        {
            // Same rule as the narrowing handler: only Added and Removed refresh the
            // MultiStepWideningItems binding.
            switch (e.FirstArgument)
            {
                case MultiStepWideningItemsChangeType.Added:
                    OnPropertyChanged(() => this.MultiStepWideningItems);
                    break;
                case MultiStepWideningItemsChangeType.Removed:
                    OnPropertyChanged(() => this.MultiStepWideningItems);
                    break;
            }
            FireMultiStepWideningCollectionEvent(e);
        }


        /// <summary>
        /// Called when [startdata changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs&lt;StartDataRefProperties&gt;" /> instance containing the event data.</param>
        private void OnStartDataChanged(object sender, EventArgs<StartDataRefProperties> e)
        {
            // Properties not listed here raise no PropertyChanged, but they still reach
            // ItemChanged listeners below.
            switch (e.Argument)
            {
                case StartDataRefProperties.StartElementKeyOrId:
                    // A key change also invalidates the element view model resolved from that key,
                    // so both names are raised.
                    this.OnPropertyChanged(() => this.StartElementKeyOrId);
                    this.OnPropertyChanged(() => this.StartElementViewModel);
                    break;
                case StartDataRefProperties.StartRowRangeMarkKeys:
                    this.OnPropertyChanged(() => this.StartRowRangeMarkKeys);
                    break;
                case StartDataRefProperties.Rs1:
                    this.OnPropertyChanged(() => this.Rs1);
                    break;
                case StartDataRefProperties.ColorKey:
                    this.OnPropertyChanged(() => this.ColorKey);
                    break;
                case StartDataRefProperties.UseDoubling:
                    this.OnPropertyChanged(() => this.UseDoubling);
                    break;
                case StartDataRefProperties.UseInverseDoubling:
                    this.OnPropertyChanged(() => this.UseInverseDoubling);
                    break;
                case StartDataRefProperties.DoublingElementKeyOrId:
                    this.OnPropertyChanged(() => this.DoublingElementKeyOrId);
                    this.OnPropertyChanged(() => this.DoublingElementViewModel);
                    break;
                case StartDataRefProperties.InverseDoublingElementKeyOrId:
                    this.OnPropertyChanged(() => this.InverseDoublingElementKeyOrId);
                    this.OnPropertyChanged(() => this.InverseDoublingElementViewModel);
                    break;
                case StartDataRefProperties.DoublingExcessWidthLeft:
                    this.OnPropertyChanged(() => this.DoublingExcessWidthLeft);
                    break;
                case StartDataRefProperties.DoublingExcessWidthRight:
                    this.OnPropertyChanged(() => this.DoublingExcessWidthRight);
                    break;
            }
            // Parents are told after the bound views have been refreshed, for every property
            // value, listed or not.
            this.FireItemChangedEvent(e);
        }
    }
}
