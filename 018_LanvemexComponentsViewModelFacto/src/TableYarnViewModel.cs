/*
 * Wraps a yarn table and its yarn items as view models, routing edits through transactions on the
 * data items and relaying data-item changes to the UI. TableYarnViewModel creates one
 * TableItemYarnViewModel per data row at construction and through OnItemAdded. Setters only write
 * to the data item inside a transaction. The resulting TableItemChanged from the data item drives
 * PropertyChanged, the item's ItemChanged and then the table's ItemChanged. Description is shown
 * through the translation manager, so a language change re-raises it, and Color is a Media-color
 * view of ItemColor.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Data;
    using Data.PatternData.Tables;
    using Infrastructure;
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Media;
    using Translation;

    [DebuggerDisplay("{DebuggerDisplay}")]
    public class TableItemYarnViewModel : TableItemRefBaseViewModel<TableYarnViewModel, ITableItemRefYarn>, ITableItemYarnViewModel
    {
        /// <summary>
        /// Holds the subscribers of this item's ItemChanged; fired by OnTableItemChanged after the
        /// matching PropertyChanged.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        public TableItemYarnViewModel(TableYarnViewModel parentViewModel, ITableItemRefYarn tableDataItem)
            : base(parentViewModel, tableDataItem)
        {
            // Undone in Cleanup; until then the data item holds this view model through the
            // handler.
            DataItem.TableItemChanged += OnTableItemChanged;
        }

        /// <summary>
        /// Looked up on every read: the first unit item whose Value equals QualityUnit, or null
        /// when none matches.
        /// </summary>
        public IYarnQualityUnitItemViewModel SelectedQualityUnitItem
        {
            get
            {
                return ViewModel.Factory.GetYarnQualityUnitViewModel().Items.FirstOrDefault(itm => itm.Value == QualityUnit);
            }
        }

        /// <summary>
        /// Builds "&lt;unit indicator&gt; &lt;quality&gt;/&lt;threads&gt;". For a unit with
        /// IndicatorText "Nm", Quality 50 and ThreadsInYarn 2 the result is "Nm 50/2". With no
        /// matching unit it is just "50/2". Nothing raises PropertyChanged for this property when
        /// its parts change.
        /// </summary>
        public string ShortDescription
        {
            get
            {
                string qualityUnit = string.Empty;
                if (SelectedQualityUnitItem != null)
                {
                    qualityUnit = SelectedQualityUnitItem.IndicatorText + " ";
                }
                qualityUnit += Quality + "/" + ThreadsInYarn;
                return qualityUnit;
            }
        }

        /// <summary>
        /// Converts between the data color and a Media Color; setting builds a new DataColor and
        /// assigns ItemColor, so the write goes through the ItemColor setter's check and
        /// transaction.
        /// </summary>
        public Color Color
        {
            get => ItemColor.Color;
            set
            {
                if (ItemColor.Color != value)
                {
                    ItemColor = new DataColor(value);
                }
            }
        }

        public string DebuggerDisplay
        {
            get { return $"{typeof(TableItemYarnViewModel).Name} {"Key"} : {Key.Key} \t {"Description"} : {Description}"; }
        }

        /// <summary>
        /// The getter returns text looked up through the translation manager by the stored
        /// description. The setter compares against that looked-up text and stores value as given.
        /// </summary>
        public string Description
        {
            get => TranslationManager.GetTextByGID(DataItem.Description);
            set
            {
                if (Description != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.Description = value);
                }
            }
        }

        public Key16 ImageKey
        {
            get => DataItem.ImageKey;
            set
            {
                if (!ImageKey.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.ImageKey = value);
                }
            }
        }

        public string IndicatorText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// DataColor is compared with != here; on change the whole color is replaced in one
        /// transaction.
        /// </summary>
        public DataColor ItemColor
        {
            get => DataItem.ItemColor;
            set
            {
                if (ItemColor != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.ItemColor = value);
                }
            }
        }

        public double Quality
        {
            get => DataItem.Quality;
            set
            {
                if (!Quality.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.Quality = value);
                }
            }
        }

        /// <summary>
        /// An enum value; SelectedQualityUnitItem and ShortDescription depend on it.
        /// </summary>
        public YarnQualityUnit QualityUnit
        {
            get => DataItem.QualityUnit;
            set
            {
                if (QualityUnit != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.QualityUnit = value);
                }
            }
        }

        public int ThreadsInYarn
        {
            get => DataItem.ThreadsInYarn;
            set
            {
                if (ThreadsInYarn != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.ThreadsInYarn = value);
                }
            }
        }

        public string Vendor
        {
            get => DataItem.Vendor;
            set
            {
                if (Vendor != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.Vendor = value);
                }
            }
        }

        public string YarnNumber
        {
            get => DataItem.YarnNumber;
            set
            {
                if (YarnNumber != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionManager.TransactionIdWhenChangeYarnOrBackgroundImageOrSinglshape, () => DataItem.YarnNumber = value);
                }
            }
        }

        /// <summary>
        /// Orders by the difference of the numeric keys: keys 10 and 4 give 6, so key 4 sorts
        /// first. Non-yarn objects fall back to the base comparison.
        /// </summary>
        public override int CompareTo(object obj)
        {
            TableItemYarnViewModel other = obj as TableItemYarnViewModel;
            return other != null ? Key.Key - other.Key.Key : base.CompareTo(obj);
        }

        public event EventHandler<EventArgs<TableItemRefYarnProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// The displayed Description depends on the current language, so it is re-raised before the
        /// base handling runs.
        /// </summary>
        public override void OnLanguageChanged()
        {
            OnPropertyChanged(() => Description);
            base.OnLanguageChanged();
        }

        /// <summary>
        /// Detaches from the data item; without this the data item keeps delivering changes to a
        /// discarded view model.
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
        /// Turns a changed data property into PropertyChanged for the view property of the same
        /// name. Values without a case raise no PropertyChanged but are still forwarded to both
        /// events.
        /// </summary>
        private void OnTableItemChanged(object sender, EventArgs<TableItemRefYarnProperties> eventArgs)
        {
            switch (eventArgs.Argument)
            {
                case TableItemRefYarnProperties.Key:
                    OnPropertyChanged(() => Key);
                    break;

                case TableItemRefYarnProperties.IsUsed:
                    OnPropertyChanged(() => IsUsed);
                    break;

                case TableItemRefYarnProperties.IsUsedForSave:
                    OnPropertyChanged(() => IsUsedForSave);
                    break;

                // A color change also affects Color, which is derived from ItemColor, so both are
                // raised.
                case TableItemRefYarnProperties.ItemColor:
                    OnPropertyChanged(() => ItemColor);
                    OnPropertyChanged(() => Color);
                    break;

                case TableItemRefYarnProperties.Description:
                    OnPropertyChanged(() => Description);
                    break;

                case TableItemRefYarnProperties.YarnNumber:
                    OnPropertyChanged(() => YarnNumber);
                    break;

                case TableItemRefYarnProperties.QualityUnit:
                    OnPropertyChanged(() => QualityUnit);
                    break;

                case TableItemRefYarnProperties.Quality:
                    OnPropertyChanged(() => Quality);
                    break;

                case TableItemRefYarnProperties.ThreadsInYarn:
                    OnPropertyChanged(() => ThreadsInYarn);
                    break;

                case TableItemRefYarnProperties.ImageKey:
                    OnPropertyChanged(() => ImageKey);
                    break;

                case TableItemRefYarnProperties.Vendor:
                    OnPropertyChanged(() => Vendor);
                    break;
            }

            // Item subscribers are told first, then the parent table re-fires the same property
            // value together with this item.
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefYarnProperties>(eventArgs.Argument));
            ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefYarnProperties>(eventArgs.Argument));
        }
    }

    /// <summary>
    /// Owns the yarn item view models for one yarn table and relays their changes as a table-wide
    /// ItemChanged carrying the changed item.
    /// </summary>
    public class TableYarnViewModel : TableRefBaseViewModel<ITableRefYarn, ITableItemRefYarn, ITableItemYarnViewModel>, ITableYarnViewModel
    {
        public event EventHandler<EventArgs<ITableItemYarnViewModel, TableItemRefYarnProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Called by the table's items from their change handler.
        /// </summary>
        internal void FireItemChangeEvent(ITableItemYarnViewModel tableItemYarnViewModel, EventArgs<TableItemRefYarnProperties> e)
        {
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemYarnViewModel, TableItemRefYarnProperties>(tableItemYarnViewModel, e.Argument));
        }

        public TablePresenterViewModel ParentViewModel { get; }

        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// The parent is stored before existing rows are wrapped, since each new item is created
        /// with this table as its parent.
        /// </summary>
        public TableYarnViewModel(TablePresenterViewModel parentViewModel, ITableRefYarn table)
            : base(table)
        {
            ParentViewModel = parentViewModel;

            foreach (ITableItemRefYarn item in DataTable)
            {
                OnItemAdded(item);
            }
        }

        protected sealed override ITableItemYarnViewModel OnItemAdded(ITableItemRefYarn item)
        {
            // A data item is wrapped at most once, judged by reference identity; repeated calls
            // return null and add nothing.
            if (!MyItems.Any(itm => ReferenceEquals(itm.DataItem, item)))
            {
                ITableItemYarnViewModel newItem = new TableItemYarnViewModel(this, item);
                // The add to InternalItems is handed to Factory.AddSyncToUiThread instead of being
                // done directly.
                Factory.AddSyncToUiThread(InternalItems, newItem);
                return newItem;
            }

            return null;
        }

        /// <summary>
        /// Sets the table's DisplayName from the translation entry for the yarn-definition title.
        /// </summary>
        protected override void SetBaseInformation()
        {
            DisplayName = Translation["Tables_YarnDefinition_Title"].ToString();
        }
    }
}
