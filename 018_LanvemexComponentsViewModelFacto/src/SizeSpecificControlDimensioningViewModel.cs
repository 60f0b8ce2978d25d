/*
 * Exposes one size-specific control dimensioning record, a length in stitches and a shape size id,
 * for binding. Setters write to the data only when the value differs and do so inside a
 * transaction. The data's Changed event then comes back through
 * OnSizeSpecificControlDimensioningChanged, which raises the property notifications and relays the
 * change on ItemChanged. ShapeSizeViewModel is found by walking four parent levels up and matching
 * the shape size id. Cleanup has to be called to detach from the data's Changed event.
 */
using System;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <inheritdoc cref="ISizeSpecificControlDimensioningViewModel" />
    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
    public class SizeSpecificControlDimensioningViewModel : BindingBase, Lanvemex.Components.Infrastructure.ICleanup, ISizeSpecificControlDimensioningViewModel
    {
        /// <summary>
        /// Holds the ItemChanged subscribers; the event accessors below pass handlers to it.
        /// </summary>
        private readonly Lanvemex.Components.Infrastructure.UiWeakEvent itemChangedUiWeakEvent = new Lanvemex.Components.Infrastructure.UiWeakEvent();

        /// <inheritdoc />
        public SizeSpecificControlDimensioningViewModel(
           TableItemControlDimensioningViewModel parentViewModel,
            ISizeSpecificControlDimensioningData sizeSpecificControlDimensioningData)
        {
            ParentViewModel = parentViewModel;
            SizeSpecificControlDimensioningData = sizeSpecificControlDimensioningData;

            // This subscription keeps the view model referenced by the data until Cleanup removes
            // it.
            SizeSpecificControlDimensioningData.Changed += OnSizeSpecificControlDimensioningChanged;
        }

        /// <inheritdoc />
        public string DebuggerDisplay => $"{typeof(SizeSpecificControlDimensioningViewModel).Name} {nameof(LengthInStitches)} : {LengthInStitches}";

        /// <inheritdoc />
        public int LengthInStitches
        {
            get { return SizeSpecificControlDimensioningData.LengthInStitches; }
            set
            {
                // The setter raises no notification itself; it relies on the data's Changed event
                // reaching the handler below.
                if (LengthInStitches != value) TransactionManagerHelper.UseTransaction(TransactionId.PatternColorInspectorControlDimensioning, () => SizeSpecificControlDimensioningData.LengthInStitches = value);
            }
        }

        /// <inheritdoc />
        public TableItemControlDimensioningViewModel ParentViewModel { get; }

        /// <inheritdoc />
        public Guid ShapeSizeId
        {
            get { return SizeSpecificControlDimensioningData.ShapeSizeId; }
            set
            {
                // Same pattern as LengthInStitches: the write is made in a transaction and the
                // notification comes from the data's Changed event.
                if (ShapeSizeId != value) TransactionManagerHelper.UseTransaction(TransactionId.PatternColorInspectorControlDimensioning, () => SizeSpecificControlDimensioningData.ShapeSizeId = value);
            }
        }

        /// <inheritdoc />
        public IShapeSizeItemViewModel ShapeSizeViewModel => ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.Items.FirstOrDefault(itm => itm.Id == ShapeSizeId);
        /// <inheritdoc />
        public ISizeSpecificControlDimensioningData SizeSpecificControlDimensioningData { get; }

        /// <inheritdoc />
        public void Cleanup()
        {
            // Removes the only subscription this class makes.
            SizeSpecificControlDimensioningData.Changed -= OnSizeSpecificControlDimensioningChanged;
        }

        /// <inheritdoc />
        public event EventHandler<EventArgs<SizeSpecificControlDimensioningDataProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        /// <inheritdoc />
        public override string ToString() { return DebuggerDisplay; }

        private void OnSizeSpecificControlDimensioningChanged(object sender, EventArgs<SizeSpecificControlDimensioningDataProperties> e)
        {
            switch (e.Argument)
            {
                case SizeSpecificControlDimensioningDataProperties.ShapeSizeId:
                    // ShapeSizeViewModel is derived from ShapeSizeId, so both are notified when
                    // the id changes.
                    OnPropertyChanged(() => ShapeSizeId);
                    OnPropertyChanged(() => ShapeSizeViewModel);
                    break;

                case SizeSpecificControlDimensioningDataProperties.LengthInStitches:
                    OnPropertyChanged(() => LengthInStitches);
                    break;
            }
            // Relayed for every argument, including values that the switch does not handle.
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<SizeSpecificControlDimensioningDataProperties>(e.Argument));
        }
    }
}
