/*
 * Presents a table of global function-call references as a view model, with one item view model
 * per data row. The constructor stores the parent and wraps every row already in the table through
 * OnItemAdded. OnItemAdded skips rows already wrapped and adds new wrappers to InternalItems
 * through the UI-thread helper. Item view models report their changes through FireItemChangeEvent,
 * which re-raises them on this table's ItemChanged event.
 */
using System;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
  public class TableGlobalSintralFunctionCallViewModel : TableRefBaseViewModel<ITableRefGlobalSintralFunctionCall,  
    ITableItemRefGlobalSintralFunctionCall, ITableItemGlobalSintralFunctionCallViewModel>, ITableGlobalSintralFunctionCallViewModel
  {
    #region Members

    public TableGlobalSintralFunctionCallViewModel(PatternDataViewModel parentViewModel, ITableRefGlobalSintralFunctionCall table)
      : base(table)
    {
      this.ParentViewModel = parentViewModel;

      foreach (var item in this.DataTable)
      {
        // The returned view model is not needed here; OnItemAdded returns null for a row that is
        // already wrapped.
        this.OnItemAdded(item);
      }
    }

    #endregion Members

    #region Properties

    public PatternDataViewModel ParentViewModel { get; }

    public IPatternDataViewModel PatternDataViewModel => this.ParentViewModel;
    #endregion Properties

    #region Events

    #region Public Events

    public event EventHandler<EventArgs<ITableItemGlobalSintralFunctionCallViewModel, TableItemRefGlobalSintralFunctionCallProperties>> ItemChanged
    {
      // Handlers are kept in the UiWeakEvent field, not in a delegate field of this class, so
      // FireEvent on that field is what reaches subscribers.
      add { this.itemChangedUiWeakEvent.Add(value); }
      remove { this.itemChangedUiWeakEvent.Remove(value); }
    }

    #endregion Public Events

    #region Private Events

    private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

    #endregion Private Events
    #endregion Events

    #region Methods

    #region Public Methods

    public override ITableItemRefGlobalSintralFunctionCall CreateItem()
    {
      ITableItemRefGlobalSintralFunctionCall newTableItem = base.CreateItem();

      // New rows start with empty strings in their text fields, whatever the base created them
      // with.
      newTableItem.Description = string.Empty;
      newTableItem.Name = string.Empty;
      newTableItem.InstructionCode = string.Empty;

      return newTableItem;
    }
    #endregion Public Methods

    #region Internal Methods

    internal void FireItemChangeEvent(ITableItemGlobalSintralFunctionCallViewModel tableItemSintralPrintViewModel,
                                      EventArgs<TableItemRefGlobalSintralFunctionCallProperties> e)
    {
      // Builds new arguments that carry both the changed item's view model and the changed
      // property taken from e.Argument; the table itself is passed as sender.
      this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemGlobalSintralFunctionCallViewModel, TableItemRefGlobalSintralFunctionCallProperties>(tableItemSintralPrintViewModel, e.Argument));
    }
    #endregion Internal Methods

    #region Protected Methods

    protected sealed override ITableItemGlobalSintralFunctionCallViewModel OnItemAdded(ITableItemRefGlobalSintralFunctionCall item)
    {
      // Reference equality decides whether a row is already wrapped, so adding the same row twice
      // creates no second view model and returns null.
      if (!this.MyItems.Any(itm => ReferenceEquals(itm.DataItem, item)))
      {
        TableItemGlobalSintralFunctionCallViewModel viewModel = new TableItemGlobalSintralFunctionCallViewModel(this, item);

        Factory.AddSyncToUiThread(this.InternalItems, viewModel);

        return viewModel;
      }

      return null;
    }

    #endregion Protected Methods

    #region Private Methods

    protected override void SetBaseInformation()
    {
      // The display name is looked up in the translation table by key and converted with ToString.
      this.DisplayName = this.Translation["SintralFunction_ControlDataFindReplaceDialog"].ToString();

      this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupSintral;
    }
    #endregion Private Methods

    #endregion Methods
  }
}
