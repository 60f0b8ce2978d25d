/*
 * Presents one stitch density table item to the UI as bindable properties. Each getter reads
 * straight from the wrapped data item, and each setter returns early when the value is unchanged
 * and otherwise writes the data item inside a TransactionManagerHelper transaction. Changes also
 * flow back: the constructor subscribes to the data item's TableItemChanged, whose handler raises
 * the matching property notifications and then passes the change on to ItemChanged subscribers.
 * Cleanup removes that subscription when the item is no longer needed.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Linq;
using System.Windows.Media;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemStitchDensityViewModel
                    : TableItemRefBaseViewModel<TableStitchDensityViewModel, ITableItemRefStitchDensity>, ITableItemStitchDensityViewModel
    {


        public TableItemStitchDensityViewModel(TableStitchDensityViewModel parentViewModel, ITableItemRefStitchDensity tableDataItem)
                    : base(parentViewModel, tableDataItem)
        {
            // From here until Cleanup runs, the data item's event holds a reference to this
            // instance and keeps calling OnTableItemChanged.
            DataItem.TableItemChanged += OnTableItemChanged;
        }

        public override int CompareTo(object obj)
        {
            var tableItemViewModelStitchDensity = obj as TableItemStitchDensityViewModel;
            // Orders densities by key number: key 5 compared with key 3 gives 2, a positive result
            // that sorts this item after the other. Null and objects of any other type fall
            // through to the base comparison.
            return (tableItemViewModelStitchDensity != null) ? (Key.Key - tableItemViewModelStitchDensity.Key.Key) : base.CompareTo(obj);
        }


        public Color Color
        {
            get { return ItemColor.Color; }
            // Compares only the media colour, then wraps the new value in a DataColor and assigns
            // it to ItemColor, so the write goes through the ItemColor setter and its transaction.
            set
            {
                if (ItemColor.Color != value)
                {
                    ItemColor = new DataColor(value);
                }
            }
        }


        public string DebuggerDisplay
        => $"{nameof(TableItemStitchDensityViewModel)} {nameof(Key)} : {Key.Key} \t {nameof(Description)} : {Description} \t {nameof(Needles)} : {Needles} \t {nameof(Rows)} : {Rows}";


        public string Description
        {
            // The data item holds a text id, and each read turns it into text in the current
            // language, which is why OnLanguageChanged raises a notification for this property.
            get { return TranslationManager.GetTextByGID(DataItem.Description); }
            set
            {
                // The incoming value is compared with the translated text, but the value itself is
                // what gets stored in the data item.
                if (Description != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeTableItemDescription,
                        () => DataItem.Description = value);
                }
            }
        }


        public DataColor ItemColor
        {
            get
            {
                return DataItem.ItemColor;
            }
            set
            {
                if (ItemColor != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SwitchPropertyInLabelDesignViewModel,
                      () => DataItem.ItemColor = value);
                }
            }
        }


        public int MainIndex
        => Key.Key;


        public double Needles
        {
            get
            {
                return DataItem.Needles;
            }
            set
            {
                // double.Equals is used here rather than ==, so replacing NaN with NaN counts as
                // unchanged and starts no transaction.
                if (!Needles.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SwitchPropertyInLabelDesignViewModel,
                      () => DataItem.Needles = value);
                }
            }
        }


        public double? NeedlesAfterKnitForChecking
        {
            get
            {
                return DataItem.NeedlesAfterKnitForChecking;
            }
            set
            {
                // The lifted comparison treats null to null as unchanged, and null to a number or
                // a number to null as a change.
                if (NeedlesAfterKnitForChecking != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SwitchPropertyInLabelDesignViewModel,
                      () => DataItem.NeedlesAfterKnitForChecking = value);
                }
            }
        }


        public double Rows
        {
            get
            {
                return DataItem.Rows;
            }
            set
            {
                if (!Rows.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SwitchPropertyInLabelDesignViewModel,
                      () => DataItem.Rows = value);
                }
            }
        }


        /// <summary>
        /// The wished and the real density that the scripting console's automation sets.
        /// </summary>
        public double Wish
        {
            get
            {
                return DataItem.Wish;
            }
            set
            {
                if (!Wish.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SwitchPropertyInLabelDesignViewModel,
                      () => DataItem.Wish = value);
                }
            }
        }

        public double RealValue
        {
            get
            {
                return DataItem.RealValue;
            }
            set
            {
                if (!RealValue.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SwitchPropertyInLabelDesignViewModel,
                      () => DataItem.RealValue = value);
                }
            }
        }

        public double? RowsAfterKnitForChecking
        {
            get
            {
                return DataItem.RowsAfterKnitForChecking;
            }
            set
            {
                if (RowsAfterKnitForChecking != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SwitchPropertyInLabelDesignViewModel,
                      () => DataItem.RowsAfterKnitForChecking = value);
                }
            }
        }


        /// <summary>
        /// Walks three parent levels: the table view model, its GradingDataViewModel, and that
        /// model's parent.
        /// </summary>
        public IShapeDataViewModel ShapeDataViewModel => ParentViewModel.ParentViewModel.ParentViewModel;


        public ITableStitchDensityViewModel TableStitchDensityViewModel => ParentViewModel;

        /// <summary>
        /// Returns true when any fabric piece uses this density as its pattern or start density, or
        /// any knitting range uses it; a density that none of them uses returns false.
        /// </summary>
        public bool IsSecondaryToPrimaryAssignment()
        {
            var gradingData = ShapeDataViewModel.GradingDataViewModel;
            return gradingData.TableFabricPieceViewModel.Items.Any(piece => piece.StitchDensityPatternViewModel == this || piece.StitchDensityStartViewModel == this)
                || gradingData.TableKnittingRangeViewModel.Items.Any(range => range.StitchDensityViewModel == this);
        }


        /// <summary>
        /// Holds the ItemChanged subscribers; the event accessors only forward to it, and
        /// OnTableItemChanged fires it.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();


        public event EventHandler<EventArgs<TableItemRefStitchDensityProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }


        public override void OnLanguageChanged()
        {
            OnPropertyChanged(() => Description);
            base.OnLanguageChanged();
        }


        public override void Cleanup()
        {
            // Detaches only the handler attached in the constructor; after this, data item changes
            // no longer raise notifications or ItemChanged on this instance.
            DataItem.TableItemChanged -= OnTableItemChanged;
        }


        public override string ToString()
        => DebuggerDisplay;


        private void OnTableItemChanged(object sender, EventArgs<TableItemRefStitchDensityProperties> eventArgs)
        {
            // Maps each changed data property to the view model property bound to it; a value with
            // no case raises no notification but is still forwarded at the end.
            switch (eventArgs.Argument)
            {
              
                case TableItemRefStitchDensityProperties.Key:
                    OnPropertyChanged(() => Key);
                    break;
                case TableItemRefStitchDensityProperties.IsUsed:
                    OnPropertyChanged(() => IsUsed);
                    break;
                case TableItemRefStitchDensityProperties.IsUsedForSave:
                    OnPropertyChanged(() => IsUsedForSave);
                    break;
                case TableItemRefStitchDensityProperties.Rows:
                    OnPropertyChanged(() => Rows);
                    break;

                case TableItemRefStitchDensityProperties.Needles:
                    OnPropertyChanged(() => Needles);
                    break;

                case TableItemRefStitchDensityProperties.RowsAfterKnitForChecking:
                    OnPropertyChanged(() => RowsAfterKnitForChecking);
                    break;

                case TableItemRefStitchDensityProperties.NeedlesAfterKnitForChecking:
                    OnPropertyChanged(() => NeedlesAfterKnitForChecking);
                    break;

                // Color is computed from ItemColor, so a colour change must notify both.
                case TableItemRefStitchDensityProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    OnPropertyChanged(() => Color);
                    break;

                case TableItemRefStitchDensityProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;

                case TableItemRefStitchDensityProperties.Wish:
                    OnPropertyChanged(() => Wish);
                    break;

                case TableItemRefStitchDensityProperties.RealValue:
                    OnPropertyChanged(() => RealValue);
                    break;
            }

            // Runs for every change after the notifications above, with this view model as sender
            // and the same property value in new event args.
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefStitchDensityProperties>(eventArgs.Argument));
        }
    }
}
