namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
    using Lanvemex.Components.UI.Tables;
    using Lanvemex.Components.ViewModelFactory;

    /// <summary>
    /// View model for a shape row with synchronous narrowing.
    /// </summary>
    public class MultiNarrowItemRefViewModel : BindingBase
    {
        /// <summary>
        /// Parent shared by all rows; the look and overlap lists and the start config are read
        /// through it.
        /// </summary>
        private readonly StartConfigRefDistanceViewModel startCongifDistanceViewModel;

        /// <summary>
        /// Gets a value indicating whether this item can be dragged or not.
        /// </summary>
        public bool CanDrag { get; } = true;

        /// <summary>
        /// Gets a value indicating whether any other item can be dragged onto this item.
        /// </summary>
        public bool CanDrop { get; } = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiNarrowItemRefViewModel"/> class.
        /// </summary>
        /// <param name="startConfigDistanceViewModel">Start distance view model.</param>
        /// <param name="multiNarrowItem">Multi step narrowing item ref.</param>
        public MultiNarrowItemRefViewModel(StartConfigRefDistanceViewModel startConfigDistanceViewModel, IMultiStepNarrowingItemRef multiNarrowItem)
        {
            this.startCongifDistanceViewModel = startConfigDistanceViewModel;
            this.MultiNarrowItem = multiNarrowItem;

            // The data item holds this handler; Cleanup must be called to detach it, or the item
            // keeps this view model alive.
            this.MultiNarrowItem.Changed += this.OnDataItemChanged;
        }

        /// <summary>
        /// Gets the ui index of this item.
        /// </summary>
        public int DisplayIndex => this.Index + 1;

        /// <summary>
        /// Gets or sets the distance to the stitch of the first narrowing.
        /// </summary>
        public int Distance
        {
            get => this.MultiNarrowItem.Distance;
            set
            {
                // Equal values are skipped, so a binding that writes back the same value publishes
                // no change message.
                if (this.Distance != value)
                {
                    // The data item stores a short, so values outside -32768..32767 wrap in an
                    // unchecked context: 40000 is stored as -25536.
                    this.MultiNarrowItem.Distance = (short)value;
                    // PropertyChanged is not raised here; OnDataItemChanged raises it when the
                    // data item reports the change.
                    this.PublishChangeMessage();
                }
            }
        }

        /// <summary>
        /// Gets the index of this item.
        /// </summary>
        public ushort Index => this.MultiNarrowItem.Index;

        /// <summary>
        /// Gets the multi narrow item data.
        /// </summary>
        public IMultiStepNarrowingItemRef MultiNarrowItem { get; }

        /// <summary>
        /// Gets or sets the narrowing look for the narrowing.
        /// </summary>
        public ShapeNarrowingLook NarrowingLook
        {
            get => this.MultiNarrowItem.ShapeNarrowingLook;
            set
            {
                if (this.NarrowingLook != value)
                {
                    this.MultiNarrowItem.ShapeNarrowingLook = value;
                    this.PublishChangeMessage();
                }
            }
        }

        /// <summary>
        /// Gets or sets the narrowing overlap width for the narrowing.
        /// </summary>
        public ShapeOverlapWidthNarrowing NarrowingOverlapWidth
        {
            get => this.MultiNarrowItem.ShapeOverlapWidthNarrowing;
            set
            {
                if (this.NarrowingOverlapWidth != value)
                {
                    this.MultiNarrowItem.ShapeOverlapWidthNarrowing = value;
                    this.PublishChangeMessage();
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected narrowing look item.
        /// </summary>
        public IShapeNarrowingLookItemViewModel SelectedNarrowingLookItem
        {
            // Returns null when no list item carries the current look.
            get => this.ShapeNarrowingLookViewModel.Items.FirstOrDefault(itm => itm.Value == this.NarrowingLook);
            set
            {
                // Null from the binding, for example a cleared selection, is ignored and keeps the
                // current look.
                if (value is { } item && item.Value != this.NarrowingLook)
                {
                    this.NarrowingLook = item.Value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected narrowing overlap item.
        /// </summary>
        public IShapeOverlapWidthNarrowingItemViewModel SelectedNarrowingOverlapWidthItem
        {
            get => this
                .ShapeOverlapWidthNarrowingViewModel.Items.FirstOrDefault(itm => itm.Value == this.NarrowingOverlapWidth);
            set
            {
                // Items whose Value is null are ignored along with a null item, so the overlap
                // width is only changed to a real value.
                if (value is { Value: { } valueValue } item
                    && valueValue != this.NarrowingOverlapWidth)
                {
                    this.NarrowingOverlapWidth = valueValue;
                }
            }
        }

        /// <summary>
        /// Gets the shape narrowing look repository.
        /// </summary>
        public IShapeNarrowingLookViewModel ShapeNarrowingLookViewModel => this.startCongifDistanceViewModel.ShapeNarrowingLookViewModel;

        /// <summary>
        /// Gets the shape overlap width narrowing
        /// </summary>
        public IShapeOverlapWidthNarrowingViewModel ShapeOverlapWidthNarrowingViewModel => this
            .startCongifDistanceViewModel.ShapeOverlapWidthNarrowingViewModel;

        /// <summary>
        /// Gets the side.
        /// </summary>
        public MultiStepSide Side => this.MultiNarrowItem.Side;

        /// <summary>
        /// Gets the start distance config.
        /// </summary>
        public StartConfigRefDistanceViewModel StartConfigDistanceViewModel => this.startCongifDistanceViewModel;

        /// <summary>
        /// Checks whether an object can be dropped or not.
        /// </summary>
        /// <param name="dragDropItem">Drag item.</param>
        /// <returns>True, if the object can be dropped, otherwise false.</returns>
        public bool CanDropItem(IDragDropItem dragDropItem) => true;

        /// <inheritdoc />
        public void Cleanup()
        {
            this.MultiNarrowItem.Changed -= this.OnDataItemChanged;
        }

        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:Parameter names should begin with lower-case letter", Justification = "Event args")]
        [SuppressMessage("Style", "IDE1006", Justification = "The name has 'On'.")]
        private void OnDataItemChanged(object sender, EventArgs<MultiStepNarrowingItemRefProperties> e)
        {
            // Properties not listed here raise no notification.
            switch (e.Argument)
            {
                case MultiStepNarrowingItemRefProperties.Distance:
                    this.OnPropertyChanged(() => this.Distance);
                    break;
                case MultiStepNarrowingItemRefProperties.ShapeNarrowingLook:
                    this.OnPropertyChanged(() => this.NarrowingLook);
                    this.OnPropertyChanged(() => this.SelectedNarrowingLookItem);
                    break;
                case MultiStepNarrowingItemRefProperties.ShapeOverlapWidthNarrowing:
                    this.OnPropertyChanged(() => this.NarrowingOverlapWidth);
                    this.OnPropertyChanged(() => this.SelectedNarrowingOverlapWidthItem);
                    break;
                // DisplayIndex is derived from Index, so both are refreshed: Index 0 shows as 1.
                case MultiStepNarrowingItemRefProperties.Index:
                    this.OnPropertyChanged(() => this.Index);
                    this.OnPropertyChanged(() => this.DisplayIndex);
                    break;
                case MultiStepNarrowingItemRefProperties.Side:
                    this.OnPropertyChanged(() => this.Side);
                    break;
            }
        }

        private void PublishChangeMessage()
        {
            var startConfigViewModel = this.StartConfigDistanceViewModel.StartConfigViewModel;
            // The start config can also be built from start data without a single shape; then no
            // shape editor message is sent.
            if (startConfigViewModel.SingleShapeViewModel != null)
            {
                EventAggregator
                    .Publish(
                        new ShapeEditorChangeInfoMessage(startConfigViewModel.SingleShapeViewModel.SingleShape));
            }
        }
    }
}
