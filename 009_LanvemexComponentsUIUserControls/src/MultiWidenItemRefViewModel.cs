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
    /// View model for a shape row with synchronous widening.
    /// </summary>
    public class MultiWidenItemRefViewModel : BindingBase
    {
        /// <summary>
        /// Parent shared by all rows; the overlap list and the start config are read through it.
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
        /// Initializes a new instance of the <see cref="MultiWidenItemRefViewModel"/> class.
        /// </summary>
        /// <param name="startConfigDistanceViewModel">Start distance view model.</param>
        /// <param name="multiWidenItem">Multi step widening item ref.</param>
        public MultiWidenItemRefViewModel(StartConfigRefDistanceViewModel startConfigDistanceViewModel, IMultiStepWideningItemRef multiWidenItem)
        {
            this.startCongifDistanceViewModel = startConfigDistanceViewModel;
            this.MultiWidenItem = multiWidenItem;

            // The data item holds this handler; Cleanup must be called to detach it, or the item
            // keeps this view model alive.
            this.MultiWidenItem.Changed += this.OnDataItemChanged;
        }

        /// <summary>
        /// Gets the ui index of this item.
        /// </summary>
        public int DisplayIndex => this.Index + 1;

        /// <summary>
        /// Gets or sets the distance to the stitch of the first widening.
        /// </summary>
        public int Distance
        {
            get => this.MultiWidenItem.Distance;
            set
            {
                // Equal values are skipped, so a binding that writes back the same value publishes
                // no change message.
                if (this.Distance != value)
                {
                    // The data item stores a short, so values outside -32768..32767 wrap in an
                    // unchecked context: 40000 is stored as -25536.
                    this.MultiWidenItem.Distance = (short)value;
                    // PropertyChanged is not raised here; OnDataItemChanged raises it when the
                    // data item reports the change.
                    this.PublishChangeMessage();
                }
            }
        }

        /// <summary>
        /// Gets the index of this item.
        /// </summary>
        public ushort Index => this.MultiWidenItem.Index;

        /// <summary>
        /// Gets the multi widen item data.
        /// </summary>
        public IMultiStepWideningItemRef MultiWidenItem { get; }

        /// <summary>
        /// Gets or sets the selected widening overlap item.
        /// </summary>
        public IShapeOverlapWidthWideningItemViewModel SelectedWideningOverlapWidthItem
        {
            // Returns null when no list item carries the current overlap width.
            get => this.ShapeOverlapWidthWideningViewModel.Items.FirstOrDefault(itm => itm.Value == this.WideningOverlapWidth);
            set
            {
                // Null from the binding, for example a cleared selection, is ignored and keeps the
                // current width.
                if (value is { } item && item.Value != this.WideningOverlapWidth)
                {
                    this.WideningOverlapWidth = item.Value;
                }
            }
        }

        /// <summary>
        /// Gets the shape overlap width widening
        /// </summary>
        public IShapeOverlapWidthWideningViewModel ShapeOverlapWidthWideningViewModel
            => this.startCongifDistanceViewModel.ShapeOverlapWidthWideningViewModel;

        /// <summary>
        /// Gets the side.
        /// </summary>
        public MultiStepSide Side => this.MultiWidenItem.Side;

        /// <summary>
        /// Gets the start distance config.
        /// </summary>
        public StartConfigRefDistanceViewModel StartConfigDistanceViewModel => this.startCongifDistanceViewModel;

        /// <summary>
        /// Gets or sets the widening overlap width for the widening.
        /// </summary>
        public ShapeOverlapWidthWidening WideningOverlapWidth
        {
            get => this.MultiWidenItem.ShapeOverlapWidthWidening;
            set
            {
                if (this.WideningOverlapWidth != value)
                {
                    this.MultiWidenItem.ShapeOverlapWidthWidening = value;
                    this.PublishChangeMessage();
                }
            }
        }

        /// <summary>
        /// Checks whether an object can be dropped or not.
        /// </summary>
        /// <param name="dragDropItem">Drag item.</param>
        /// <returns>True, if the object can be dropped, otherwise false.</returns>
        public bool CanDropItem(IDragDropItem dragDropItem) => true;

        /// <inheritdoc />
        public void Cleanup()
        {
            this.MultiWidenItem.Changed -= this.OnDataItemChanged;
        }

        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:Parameter names should begin with lower-case letter", Justification = "Event args")]
        [SuppressMessage("Style", "IDE1006", Justification = "The name has 'On'.")]
        private void OnDataItemChanged(object sender, EventArgs<MultiStepWideningItemRefProperties> e)
        {
            // Properties not listed here raise no notification.
            switch (e.Argument)
            {
                case MultiStepWideningItemRefProperties.Distance:
                    this.OnPropertyChanged(() => this.Distance);
                    break;
                case MultiStepWideningItemRefProperties.ShapeOverlapWidthWidening:
                    this.OnPropertyChanged(() => this.WideningOverlapWidth);
                    this.OnPropertyChanged(() => this.SelectedWideningOverlapWidthItem);
                    break;
                // DisplayIndex is derived from Index, so both are refreshed: Index 0 shows as 1.
                case MultiStepWideningItemRefProperties.Index:
                    this.OnPropertyChanged(() => this.Index);
                    this.OnPropertyChanged(() => this.DisplayIndex);
                    break;
                case MultiStepWideningItemRefProperties.Side:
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
