using System.Linq;
using Lanvemex.Components.Data;

namespace Lanvemex.Components.ViewModelFactory {
  using Data.PatternData.Tables;
  using Infrastructure;
  using Lanvemex.ExtensionMethods;
  using System;

  /// <summary>
  /// Viewmodel für den Geschwindigkeitszugriff
  /// </summary>
  public class TableCarriageSpeedViewModel : TableRefParameterBaseViewModel<ITableRefCarriageSpeed, ITableItemRefCarriageSpeed, ITableItemCarriageSpeedViewModel, ITableItemRefNodeCarriageSpeed, ITableItemNodeCarriageSpeedViewModel>, ITableCarriageSpeedViewModel {
    /// <summary>
    /// Subscriptions go through a UI weak event, so listeners on ItemChanged are not kept alive by
    /// this view model.
    /// </summary>
    private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

    /// <summary>
    /// Konstruktor für ViewModel um auf den Geschwindigkeitszugriff zuzugreifen und diesen zu bearbeiten
    /// </summary>
    /// <param name="parentViewModel">Zugehöriges ViewModel der Parameterverwaltung</param>
    /// <param name="table">Tabelle für den Geschwindigkeitszugriff</param>
    public TableCarriageSpeedViewModel(TablePresenterViewModel parentViewModel, ITableRefCarriageSpeed table)
      : base(parentViewModel, table) {
      this.ParentViewModel = parentViewModel;

      // View models are created for the rows already in the table. OnItemAdded skips rows that
      // already have one, so a repeat call does not add duplicates.
      foreach (ITableItemRefCarriageSpeed tableItemCarriageSpeed in this.DataTable) {
        this.OnItemAdded(tableItemCarriageSpeed);
      }
    }

    /// <summary>
    /// Create a new TableItem
    /// </summary>
    public override ITableItemRefCarriageSpeed CreateItem() {
      return base.CreateItem();
    }

    /// <summary>
    /// Event bei Veränderungen des Eintrags
    /// </summary>
    public event EventHandler<EventArgs<ITableItemCarriageSpeedViewModel, TableItemRefCarriageSpeedProperties>> ItemChanged {
      add {
        this.itemChangedUiWeakEvent.Add(value);
      }

      remove {
        this.itemChangedUiWeakEvent.Remove(value);
      }
    }

    /// <summary>
    /// Signalisierung an ParameterView das sich an einer Viewmodelinstanz etwas geändert hat
    /// </summary>
    /// <param name="tableItemCarriageSpeedViewModel">Viewmodelinstanz an der sich ein Wert geändert hat</param>
    /// <param name="e">Eventinformation zu der eigentlichen Änderung</param>
    internal void FireItemChangeEvent(TableItemCarriageSpeedViewModel tableItemCarriageSpeedViewModel, EventArgs<TableItemRefCarriageSpeedProperties> e) {
      // Passes on the change of one row with the row's view model attached, so a listener on the
      // table sees which row changed.
      this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemCarriageSpeedViewModel, TableItemRefCarriageSpeedProperties>(tableItemCarriageSpeedViewModel, e.Argument));
    }

    /// <summary>
    /// Handling nachdem ein Eintrag hinzugefügt wurde.
    /// </summary>
    /// <param name="item">Eintrag der hinzugefügt wurde.</param>
    protected sealed override ITableItemCarriageSpeedViewModel OnItemAdded(ITableItemRefCarriageSpeed item) {
      // Compares by reference against the existing data items; returns null when the row already
      // has a view model.
      if (this.MyItems.All(itm => itm.DataItem != item)) {
        TableItemCarriageSpeedViewModel itemViewModel = new TableItemCarriageSpeedViewModel(this, item);

        // Added through the factory, which runs the add on the UI thread, because a bound
        // collection may only change there.
        Factory.AddSyncToUiThread(this.InternalItems, itemViewModel);

        return itemViewModel;
      }

      return null;
    }

    /// <summary>
    /// Setzen der Basisinformationen
    /// </summary>
    /// <remarks>Anzeigename und Icons</remarks>
    protected override void SetBaseInformation() {
      this.DisplayName = this.Translation["CarriageSpeed_ControlDataFindReplaceDialog"].ToString();
      this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupCarriageSpeed;
      this.IconResource = "CarriageSpeed16";
    }
  }
}
