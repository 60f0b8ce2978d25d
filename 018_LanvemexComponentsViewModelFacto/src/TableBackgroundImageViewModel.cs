/*
 * Wraps a background-image table and its items as view models, turning property writes into
 * transactions on the data items and data-item change notifications back into UI events. Each
 * TableBackgroundImageViewModel creates one TableItemBackgroundImageViewModel per data item. Every
 * item subscribes to its data item's TableItemChanged. A setter never raises PropertyChanged
 * itself: the data item reports the change, OnTableItemChanged raises the matching notification,
 * then fires the item's own ItemChanged and asks the parent table to fire its table-level
 * ItemChanged. Cleanup must be called to detach an item from its data item.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Data;
    using Data.PatternData.Tables;
    using Infrastructure;
    using System;
    using System.Diagnostics;
    using System.Linq;

    /// <summary>
    /// The debugger shows the DebuggerDisplay text, for example "TableItemBackgroundImageViewModel
    /// Key : 5".
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemBackgroundImageViewModel : TableItemRefBaseViewModel<TableBackgroundImageViewModel, ITableItemRefBackgroundImage>, ITableItemBackgroundImageViewModel
    {
        /// <summary>
        /// Holds the subscribers of this item's ItemChanged event; OnTableItemChanged fires it
        /// after the matching PropertyChanged.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        public TableItemBackgroundImageViewModel(TableBackgroundImageViewModel parentViewModel, ITableItemRefBackgroundImage tableDataItem)
            : base(parentViewModel, tableDataItem)
        {
            // Paired with the unsubscribe in Cleanup; until Cleanup runs, the data item keeps a
            // reference to this view model through this handler.
            DataItem.TableItemChanged += OnTableItemChanged;
        }

        public string DebuggerDisplay
        {
            get { return $"{typeof(TableItemBackgroundImageViewModel).Name} {"Key"} : {Key.Key}"; }
        }

        /// <summary>
        /// Reads straight from the data item; writing an equal key is ignored, so no transaction is
        /// opened for a no-op.
        /// </summary>
        public Key16 ImageKey
        {
            get => DataItem.ImageKey;
            set
            {
                if (!ImageKey.Equals(value))
                {
                    // The write runs inside a transaction with the id shared by every setter in
                    // both files, and the UI hears of it only when the data item raises
                    // TableItemChanged.
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () =>  DataItem.ImageKey = value);
                }
            }
        }

        /// <summary>
        /// Always empty for background images.
        /// </summary>
        public string IndicatorText
        {
            get { return string.Empty; }
        }

        public int RotationAngle
        {
            get => DataItem.RotationAngle;
            set
            {
                if (!RotationAngle.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.RotationAngle = value);
                }
            }
        }

        public double Opacity
        {
            get => DataItem.Opacity;
            set
            {
                if (!Opacity.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.Opacity = value);
                }
            }
        }

        public Position<double> Position
        {
            get => DataItem.Position;
            set
            {
                // Position is compared with the != operator rather than Equals.
                if (Position != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.Position = value);
                }
            }
        }

        public double ScaleX
        {
            get => DataItem.ScaleX;
            set
            {
                if (!ScaleX.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.ScaleX = value);
                }
            }
        }

        public double ScaleY
        {
            get => DataItem.ScaleY;
            set
            {
                if (!ScaleY.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.ScaleY = value);
                }
            }
        }

        public Key16 SingleShapeKey
        {
            get => DataItem.SingleShapeKey;
            set
            {
                if (!SingleShapeKey.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.SingleShapeKey = value);
                }
            }
        }

        /// <summary>
        /// Follows the same compare-then-transaction pattern as the other setters, with the !=
        /// operator.
        /// </summary>
        public Position<double> MidBottomOffsetToSingleShapeOriginPoint
        {
            get => DataItem.MidBottomOffsetToSingleShapeOriginPoint;
            set
            {
                if (MidBottomOffsetToSingleShapeOriginPoint != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.MidBottomOffsetToSingleShapeOriginPoint = value);
                }
            }
        }

        /// <summary>
        /// Items of this type sort by the difference of their numeric keys: keys 3 and 7 give -4,
        /// so key 3 comes first. Any other object is passed to the base comparison.
        /// </summary>
        public override int CompareTo(object obj)
        {
            TableItemBackgroundImageViewModel other = obj as TableItemBackgroundImageViewModel;
            return other != null ? Key.Key - other.Key.Key : base.CompareTo(obj);
        }

        /// <summary>
        /// Subscriptions are kept by the UiWeakEvent field rather than by a compiler-generated
        /// delegate field.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefBackgroundImageProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Detaches from the data item's change event; an item that is dropped without this call
        /// keeps receiving changes.
        /// </summary>
        public override void Cleanup()
        {
            DataItem.TableItemChanged -= OnTableItemChanged;
        }

        public override string ToString()
        {
            return DebuggerDisplay;
        }

        /// <summary>
        /// Maps each changed data property to a PropertyChanged for the view property of the same
        /// name. A value with no case raises no PropertyChanged but still reaches both events
        /// below.
        /// </summary>
        private void OnTableItemChanged(object sender, EventArgs<TableItemRefBackgroundImageProperties> eventArgs)
        {
            switch (eventArgs.Argument)
            {
                case TableItemRefBackgroundImageProperties.Key:
                    OnPropertyChanged(() => Key);
                    break;

                case TableItemRefBackgroundImageProperties.IsUsed:
                    OnPropertyChanged(() => IsUsed);
                    break;

                case TableItemRefBackgroundImageProperties.IsUsedForSave:
                    OnPropertyChanged(() => IsUsedForSave);
                    break;

                case TableItemRefBackgroundImageProperties.ImageKey:
                    OnPropertyChanged(() => ImageKey);
                    break;

                case TableItemRefBackgroundImageProperties.Position:
                    OnPropertyChanged(() => Position);
                    break;

                case TableItemRefBackgroundImageProperties.ScaleX:
                    OnPropertyChanged(() => ScaleX);
                    break;

                case TableItemRefBackgroundImageProperties.ScaleY:
                    OnPropertyChanged(() => ScaleY);
                    break;

                case TableItemRefBackgroundImageProperties.Opacity:
                    OnPropertyChanged(() => Opacity);
                    break;

                case TableItemRefBackgroundImageProperties.RotationAngle:
                    OnPropertyChanged(() => RotationAngle);
                    break;

                case TableItemRefBackgroundImageProperties.SingleShapeKey:
                    OnPropertyChanged(() => SingleShapeKey);
                    break;

                case TableItemRefBackgroundImageProperties.MidBottomOffsetToSingleShapeOriginPoint:
                    OnPropertyChanged(() => MidBottomOffsetToSingleShapeOriginPoint);
                    break;
            }

            // The item-level event fires before the table-level one, and both carry the original
            // property value.
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefBackgroundImageProperties>(eventArgs.Argument));
            ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefBackgroundImageProperties>(eventArgs.Argument));
        }
    }

    /// <summary>
    /// Owns the item view models for one background-image table and relays their changes as one
    /// table-wide ItemChanged event that also names the item.
    /// </summary>
    public class TableBackgroundImageViewModel : TableRefBaseViewModel<ITableRefBackgroundImage, ITableItemRefBackgroundImage, ITableItemBackgroundImageViewModel>, ITableBackgroundImageViewModel
    {
        public event EventHandler<EventArgs<ITableItemBackgroundImageViewModel, TableItemRefBackgroundImageProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Called only by items of this table from their change handler; it wraps the property
        /// value together with the sending item.
        /// </summary>
        internal void FireItemChangeEvent(ITableItemBackgroundImageViewModel tableItemSintralPrintViewModel, EventArgs<TableItemRefBackgroundImageProperties> e)
        {
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemBackgroundImageViewModel, TableItemRefBackgroundImageProperties>(tableItemSintralPrintViewModel, e.Argument));
        }

        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// ParentViewModel is set before the loop so it is available while items are created; each
        /// row already in the data table is wrapped at once.
        /// </summary>
        public TableBackgroundImageViewModel(TablePresenterViewModel parentViewModel, ITableRefBackgroundImage table)
            : base(table)
        {
            ParentViewModel = parentViewModel;

            foreach (ITableItemRefBackgroundImage item in DataTable)
            {
                OnItemAdded(item);
            }
        }

        public TablePresenterViewModel ParentViewModel { get; }

        protected sealed override ITableItemBackgroundImageViewModel OnItemAdded(ITableItemRefBackgroundImage item)
        {
            // Guards against wrapping the same data item twice by reference identity; a second
            // call for an already wrapped item returns null and adds nothing.
            if (!MyItems.Any(itm => ReferenceEquals(itm.DataItem, item)))
            {
                ITableItemBackgroundImageViewModel newItem = new TableItemBackgroundImageViewModel(this, item);
                // The new item goes to InternalItems through Factory.AddSyncToUiThread rather than
                // a direct add.
                Factory.AddSyncToUiThread(InternalItems, newItem);
                return newItem;
            }

            return null;
        }

        /// <summary>
        /// Sets nothing here, unlike the yarn table, which sets its display name.
        /// </summary>
        protected override void SetBaseInformation()
        {
        }
    }
}
