/*
 * Wraps one range-attribute table row for binding: getters read straight from the data item, and
 * each setter writes back through TransactionManagerHelper only when the new value differs from
 * the current one. The constructor subscribes to the data item's TableItemChanged and
 * ControlDataCollectionChanged events. OnTableItemChanged turns each reported property into a
 * PropertyChanged notification, then re-raises the change on this item's ItemChanged event and
 * through the parent table's FireItemChangeEvent. Control data calls go straight to the data item,
 * and its collection events come back here to be re-fired to this object's subscribers. Cleanup
 * detaches the two handlers added in the constructor.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Media;
    using Infrastructure;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Translation;

    /// <summary>
    /// The debugger shows the DebuggerDisplay string, which ToString also returns, so both give the
    /// class name, the key and the translated description.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemRangeAttributeViewModel : TableItemRefBaseViewModel<TableRangeAttributeViewModel, ITableItemRefRangeAttribute>, ITableItemRangeAttributeViewModel
    {
        #region Fields

        /// <summary>
        /// Subscribers to ItemChanged and ControlDataCollectionChanged are held in these
        /// UiWeakEvent objects instead of ordinary delegate fields; each event's add and remove
        /// accessors go straight to its field.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();
        private readonly UiWeakEvent controlDataCollectionChangedUiWeakEvent = new UiWeakEvent();

        #endregion

        public TableItemRangeAttributeViewModel(TableRangeAttributeViewModel parentViewModel, ITableItemRefRangeAttribute tableDataItem)
          : base(parentViewModel, tableDataItem)
        {
            // These two subscriptions give the data item references to this view model until
            // Cleanup removes them.
            this.DataItem.TableItemChanged += this.OnTableItemChanged;
            this.DataItem.ControlDataCollectionChanged += this.OnTableItemControlDataCollectionChanged;
        }
        
        #region Properties

        public Color Color
        {
            get { return this.ItemColor.Color; }
            set
            {
                // Color is a view onto ItemColor: the setter wraps the value in a new DataColor
                // and goes through the ItemColor setter, so the transaction and the change notice
                // come from there, and the data item reports the change as ItemColor.
                if (this.ItemColor.Color != value)
                {
                    this.ItemColor = new DataColor(value);
                }
            }
        }

        public Key16 ColorKey
        {
            get { return this.DataItem.ColorKey; }
            set
            {
                // Key16 is compared with Equals; when the key is unchanged no transaction is
                // opened and the data item is not written.
                if (!this.ColorKey.Equals(value))
                {
                    // Every setter here follows this pattern: skip when equal, otherwise run the
                    // assignment inside TransactionManagerHelper.UseTransaction with
                    // TransactionId.Self. Any TableItemChanged the data item raises then reaches
                    // bindings through OnTableItemChanged.
                    TransactionManagerHelper.UseTransaction(TransactionId.Self, () => this.DataItem.ColorKey = value);
                }
            }
        }

        public IEnumerable<IControlDataBaseRw> ControlDataValues
        {
            get { return this.DataItem.ControlDataValues; }
        }

        public string DebuggerDisplay
        {
            // For a key of 3 and the description "Edge" this gives
            // "TableItemRangeAttributeViewModel Key : 3", a tab, then "Description : Edge".
            get { return $"{typeof(TableItemRangeAttributeViewModel).Name} {nameof(this.Key)} : {this.Key.Key} \t {nameof(this.Description)} : {this.Description}"; }
        }

        public string Description
        {
            // The data item holds a text id rather than the text, and the getter translates it on
            // every read, so the result follows the current language.
            get { return TranslationManager.GetTextByGID(this.DataItem.Description); }
            set
            {
                // The check compares the translated text with the new value, but the setter then
                // stores the value itself into the data item's Description.
                if (this.Description != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Self, () => this.DataItem.Description = value);
                }
            }
        }

        public UnionKeyOrId FillElement
        {
            get { return this.DataItem.FillElement; }
            set
            {
                if (this.FillElement != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Self, () => this.DataItem.FillElement = value);
                }
            }
        }

        public ushort FirstSpecificRow
        {
            get { return this.DataItem.FirstSpecificRow; }
            set
            {
                if (this.FirstSpecificRow != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Self, () => this.DataItem.FirstSpecificRow = value);
                }
            }
        }

        /// <summary>
        /// Always empty for this row type.
        /// </summary>
        public string IndicatorText
        {
            get { return String.Empty; }
        }

        public Boolean IsSubItem
        {
            get { return this.DataItem.IsSubItem; }
        }

        public DataColor ItemColor
        {
            get { return this.DataItem.ItemColor; }
            set
            {
                // This setter is also the one the Color setter goes through, so both properties
                // write ItemColor on the data item.
                if (this.ItemColor != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Self, () => this.DataItem.ItemColor = value);
                }
            }
        }

        public Key16 KnittingRangeTypeKey
        {
            get { return this.DataItem.KnittingRangeTypeKey; }
            set
            {
                if (!this.KnittingRangeTypeKey.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Self, () => this.DataItem.KnittingRangeTypeKey = value);
                }
            }
        }

        public ushort LastSpecificRow
        {
            get { return this.DataItem.LastSpecificRow; }
            set
            {
                if (this.LastSpecificRow != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Self, () => this.DataItem.LastSpecificRow = value);
                }
            }
        }

        public ushort MainIndex
        {
            get { return this.DataItem.MainIndex; }
        }

        public Range<UInt16>[] SpecificRows
        {
            get { return this.DataItem.SpecificRows; }
            set
            {
                // The != compares array references, so assigning a new array with the same ranges
                // still opens a transaction and writes.
                if (this.SpecificRows != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Self, () => this.DataItem.SpecificRows = value);
                }
            }
        }

        public ushort SubIndex
        {
            get { return this.DataItem.SubIndex; }
        }

        public TargetRowKind TargetRowKind
        {
            get { return this.DataItem.TargetRowKind; }
            set
            {
                if (this.TargetRowKind != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Self, () => this.DataItem.TargetRowKind = value);
                }
            }
        }

        public int ZIndex
        {
            get { return this.DataItem.ZIndex; }
            set
            {
                if (this.ZIndex != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Self, () => this.DataItem.ZIndex = value);
                }
            }
        }

        #endregion

        #region Implementation of ITableItemRangeAttributeViewModel

        /// <summary>
        /// Handlers receive this view model as sender and the property value reported by the data
        /// item.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefRangeAttributeProperties>> ItemChanged
        {
            add => this.itemChangedUiWeakEvent.Add(value);
            remove => this.itemChangedUiWeakEvent.Remove(value);
        }

        public event EventHandler<EventArgs<ControlDataChangeType, IControlDataBaseRw>> ControlDataCollectionChanged
        {
            add => this.controlDataCollectionChangedUiWeakEvent.Add(value);
            remove => this.controlDataCollectionChangedUiWeakEvent.Remove(value);
        }

        /// <summary>
        /// These three calls pass straight to the data item; any collection change it reports comes
        /// back through OnTableItemControlDataCollectionChanged.
        /// </summary>
        public void SetControlDataValue(IControlDataBaseRw value)
        {
            this.DataItem.SetControlDataValue(value);
        }

        public void RemoveControlDataValue(IControlDataBaseRw value)
        {
            this.DataItem.RemoveControlDataValue(value);
        }

        public void ClearAllControlData()
        {
            this.DataItem.ClearAllControlData();
        }

        #endregion

        #region Overrides

        /// <inheritdoc/>
        public override Int32 CompareTo(Object obj)
        {
            TableItemRangeAttributeViewModel other = obj as TableItemRangeAttributeViewModel;
            if (other != null)
            {
                // Rows of this type sort by ascending Key.Key. For example, keys 5 and 2 give 5 -
                // 2 = 3, so key 2 sorts first. Any other object falls back to the base comparison.
                return this.Key.Key - other.Key.Key;
            }

            return base.CompareTo(obj);
        }

        #endregion

        public override void OnLanguageChanged()
        {
            // Description is translated on every read, so its binding is refreshed here before the
            // base class handles the language change.
            this.OnPropertyChanged(() => this.Description);
            base.OnLanguageChanged();
        }

        #region Dispose

        public override void Cleanup()
        {
            // Removes both handlers added in the constructor. Without this, the data item keeps
            // this view model reachable and keeps calling into it after it is discarded.
            this.DataItem.TableItemChanged -= this.OnTableItemChanged;

            this.DataItem.ControlDataCollectionChanged -= this.OnTableItemControlDataCollectionChanged;
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            return this.DebuggerDisplay;
        }

        #endregion

        #region EventHandler

        private void OnTableItemControlDataCollectionChanged(object sender, EventArgs<ControlDataChangeType, IControlDataBaseRw> e)
        {
            // A new argument object is built from the same two values, and the sender becomes this
            // view model instead of the data item.
            this.controlDataCollectionChangedUiWeakEvent.FireEvent(this, new EventArgs<ControlDataChangeType, IControlDataBaseRw>(e.FirstArgument, e.SecondArgument));
        }

        private void OnTableItemChanged(object sender, EventArgs<TableItemRefRangeAttributeProperties> eventArgs)
        {
            // Each enum value maps to the property of the same name. A value with no case raises
            // no PropertyChanged but is still forwarded below.
            switch (eventArgs.Argument)
            {
                case TableItemRefRangeAttributeProperties.Key:
                    this.OnPropertyChanged(() => this.Key);
                    break;
                case TableItemRefRangeAttributeProperties.IsUsed:
                    this.OnPropertyChanged(() => this.IsUsed);
                    break;
                case TableItemRefRangeAttributeProperties.IsUsedForSave:
                    this.OnPropertyChanged(() => this.IsUsedForSave);
                    break;
                case TableItemRefRangeAttributeProperties.ItemColor:
                    this.OnPropertyChanged(() => this.ItemColor);
                    break;
                case TableItemRefRangeAttributeProperties.Description:
                    this.OnPropertyChanged(() => this.Description);
                    break;
                case TableItemRefRangeAttributeProperties.TargetRowKind:
                    this.OnPropertyChanged(() => this.TargetRowKind);
                    break;
                case TableItemRefRangeAttributeProperties.FirstSpecificRow:
                    this.OnPropertyChanged(() => this.FirstSpecificRow); 
                    break;
                case TableItemRefRangeAttributeProperties.LastSpecificRow:
                    this.OnPropertyChanged(() => this.LastSpecificRow);
                    break;
                case TableItemRefRangeAttributeProperties.SpecificRows:
                    this.OnPropertyChanged(() => this.SpecificRows); 
                    break;
                case TableItemRefRangeAttributeProperties.ColorKey:
                    this.OnPropertyChanged(() => this.ColorKey);
                    break;
                case TableItemRefRangeAttributeProperties.FillElement:
                    this.OnPropertyChanged(() => this.FillElement);
                    break;
                case TableItemRefRangeAttributeProperties.KnittingRangeTypeKey:
                    this.OnPropertyChanged(() => this.KnittingRangeTypeKey);
                    break;
                case TableItemRefRangeAttributeProperties.ZIndex:
                    this.OnPropertyChanged(() => this.ZIndex);
                    break;
            }

            // Own subscribers are notified first, then the parent table, which re-raises the
            // change together with this row on its ItemChanged event.
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefRangeAttributeProperties>(eventArgs.Argument));
            this.ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefRangeAttributeProperties>(eventArgs.Argument));
        }

        #endregion

    }
}
