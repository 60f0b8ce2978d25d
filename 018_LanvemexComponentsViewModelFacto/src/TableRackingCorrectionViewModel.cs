/*
 * Presents a racking-correction table as a list of entry view models. The constructor wraps each
 * data item through OnItemAdded, which skips items that already have a view model. Entries call
 * FireItemChangeEvent when their data changes, and the table re-raises that on ItemChanged with
 * the entry attached. SetBaseInformation supplies the title, background colour and icon.
 */
#region Using Directives

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Linq;

#endregion

namespace Lanvemex.Components.ViewModelFactory
{
    #region Type: TableRackingCorrectionViewModel

    public class TableRackingCorrectionViewModel : TableRefParameterBaseViewModel<
        ITableRefRackingCorrection,
        ITableItemRefRackingCorrection,
        ITableItemRackingCorrectionViewModel,
        ITableItemRefNodeRackingCorrection,
        ITableItemNodeRackingCorrectionViewModel>, ITableRackingCorrectionViewModel
    {
        #region Events

        /// <summary>
        /// Holds the handlers of ItemChanged; FireItemChangeEvent raises it.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion

        #region Constructors

        public TableRackingCorrectionViewModel(TablePresenterViewModel parentViewModel, ITableRefRackingCorrection table)
            : base(parentViewModel, table)
        {
            ParentViewModel = parentViewModel;

            // Runs after the base constructor. OnItemAdded's duplicate check keeps an item that is
            // already wrapped from getting a second view model.
            foreach (var item in DataTable)
            {
                OnItemAdded(item);
            }
        }
        #endregion

        #region Methods

        public override ITableItemRefRackingCorrection CreateItem()
        {
            return base.CreateItem();
        }

        /// <summary>
        /// Works like <see cref="TableItemChanged"/> but instead of repeatedly passing the <see cref="TableRackingCorrectionViewModel"/>
        /// to the event handler, the <see cref="TableItemRefBaseViewModel"/> instance itself is retrieved.
        /// </summary>
        public event EventHandler<EventArgs<ITableItemRackingCorrectionViewModel, TableItemRefRackingCorrectionProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Called from each entry's change handler. The table becomes the sender, and the new
        /// arguments carry the entry together with the changed property.
        /// </summary>
        internal void FireItemChangeEvent(TableItemRackingCorrectionViewModel tableItemRackingCorrectionViewModel,
            EventArgs<TableItemRefRackingCorrectionProperties> e)
        {
            itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemRackingCorrectionViewModel, TableItemRefRackingCorrectionProperties>(tableItemRackingCorrectionViewModel, e.Argument));
        }
        #endregion

        #region abstract method overrides
        #endregion

        #region Overrides

        protected sealed override ITableItemRackingCorrectionViewModel OnItemAdded(ITableItemRefRackingCorrection item)
        {
            // Returns null when MyItems already holds a view model for this data item, matched by
            // reference. Otherwise the new entry is added to InternalItems through
            // Factory.AddSyncToUiThread, including during construction.
            if (MyItems.All(itm => itm.DataItem != item))
            {
                var result = new TableItemRackingCorrectionViewModel(this, item);

                Factory.AddSyncToUiThread(InternalItems, result);
                return result;
            }

            return null;
        }

        protected override void SetBaseInformation()
        {
            // The title comes from the translation entry under this key, and the colour from the
            // racking colour group.
            DisplayName = Translation["RackingCorrection_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupRacking;
            IconResource = "RackingCorrection16";

        }
        #endregion
    }

    #endregion
}
