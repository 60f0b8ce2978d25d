using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory {
  using Data;
  using Infrastructure;
  using Data.PatternData.Tables;
  using Lanvemex.ExtensionMethods;
  using Lanvemex.Translation;
  using System;
  using System.Diagnostics;
  using System.Linq;

  /// <summary>
  /// Viewmodel für den Geschwindigkeitszugriff
  /// </summary>
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class TableItemCarriageSpeedViewModel : TableItemRefParameterBaseViewModel<TableCarriageSpeedViewModel, ITableItemRefCarriageSpeed, ITableItemNodeCarriageSpeedViewModel, ITableItemRefNodeCarriageSpeed>, ITableItemCarriageSpeedViewModel {
    private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

    /// <summary>
    /// Konstruktor für einen Eintrag für des Geschwindigkeitszugriffs
    /// </summary>
    /// <param name="parentViewModel">Elternviewmodel für das Viewmodel eines ITableItemRefCarriageSpeed Eintrags</param>
    /// <param name="tableDataItem">Eintrag für den Viewmodel</param>
    public TableItemCarriageSpeedViewModel(TableCarriageSpeedViewModel parentViewModel, ITableItemRefCarriageSpeed tableDataItem)
      : base(parentViewModel, tableDataItem) {
      this.DataItem.TableItemChanged += this.OnTableItemChanged;
    }

    /// <summary>
    /// Anzeigeformat im Debugger.
    /// </summary>
    public string DebuggerDisplay {
      get {
        // For example "TableItemCarriageSpeedViewModel Key : 3" when the key's Key is 3.
        return string.Format("{0} {1} : {2}", typeof(TableItemCarriageSpeedViewModel).Name, "Key", this.Key.Key);
      }
    }

    /// <summary>
    /// Indikator.
    /// </summary>
    public override string IndicatorText {
      get {
        switch (this.ItemType) {
          case TableItemCarriageSpeedType.Index:
            // An index entry without an index shows "?" so it stays visible; Undefined shows nothing.
            return this.MsecIndex.HasValue ? this.MsecIndex.ToString() : "?";
          case TableItemCarriageSpeedType.Undefined:
            return string.Empty;
          case TableItemCarriageSpeedType.MSEC0:
            return "MSEC0";
          case TableItemCarriageSpeedType.MSEC1:
            return "MSEC1";
          default:
            return null;
        }
      }
    }

    /// <summary>
    /// Ident
    /// </summary>
    public TableItemCarriageSpeedType ItemType {
      get {
        return this.DataItem.ItemType;
      }

      set {
        // Opens a transaction only when the value really changes, so setting the same value leaves
        // no empty undo step.
        if (this.ItemType != value) {
          TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefCarriageSpeedParameter, () => this.DataItem.ItemType = value);
        }
      }
    }

    /// <summary>
    /// MsecIndex
    /// </summary>
    public ushort? MsecIndex {
      get {
        return this.DataItem.MsecIndex;
      }

      set {
        if (this.MsecIndex != value) {
          // Goes through the transaction under the same id as ItemType, so the change can be
          // undone.
          TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefCarriageSpeedParameter, () => this.DataItem.MsecIndex = value);
        }
      }
    }

    /// <summary>
    /// Individueller Vergleich.
    /// </summary>
    public override int CompareTo(object obj) {
      // With equal types the base order applies. Otherwise an Undefined row sorts after the other
      // row and an Index row before it; other types use the base order.
      if (obj is TableItemCarriageSpeedViewModel objViewModel) {
        if (this.ItemType == objViewModel.ItemType) {
          return base.CompareTo(obj);
        } else {
          switch (this.ItemType) {
            case TableItemCarriageSpeedType.Undefined:
              return 1;
            case TableItemCarriageSpeedType.Index:
              return -1;
          }
        }
      }

      return base.CompareTo(obj);
    }

    /// <summary>
    /// Event bei Veränderung eines Eintrags der behandelt wird.
    /// </summary>
    public event EventHandler<EventArgs<TableItemRefCarriageSpeedProperties>> ItemChanged {
      add {
        this.itemChangedUiWeakEvent.Add(value);
      }

      remove {
        this.itemChangedUiWeakEvent.Remove(value);
      }
    }

    /// <summary>
    /// Clean up.
    /// </summary>
    public override void Cleanup() {
      // Unsubscribes from the data item, which would otherwise keep this view model alive and keep
      // raising its events.
      this.DataItem.TableItemChanged -= this.OnTableItemChanged;
      base.Cleanup();
    }

    /// <summary>
    /// Zusammenfassung wird angezeigt
    /// </summary>
    public override string ToString() {
      return this.DebuggerDisplay;
    }

    /// <inheritdoc/>
    /// <summary>
    /// Handling nachdem ein Node hinzugefügt wurde.
    /// </summary>
    /// <param name="newItem"> NodeItem der hinzugefügt wurde. </param>
    /// <param name="initial"> Ist das Element mit diesem Element hinzugefügt wurde initialiesiert? </param>
    protected override ITableItemNodeCarriageSpeedViewModel OnNodeAdded(ITableItemRefNodeCarriageSpeed newItem, bool initial) {
      // A node that already has a view model is skipped, and null is returned.
      if (this.NodeViewModels.All(itm => itm.NodeItem != newItem)) {
        TableItemNodeCarriageSpeedViewModel nodeItem = new TableItemNodeCarriageSpeedViewModel(this, newItem);
        // During initial setup the node is added directly; later additions go through the factory
        // so they run on the UI thread.
        if (initial) {
          this.NodeViewModels.Add(nodeItem);
        } else {
          Factory.AddSyncToUiThread(this.NodeViewModels, nodeItem);
        }

        return nodeItem;
      }

      return null;
    }

    /// <summary>
    /// Veränderung eines Eintrags.
    /// </summary>
    /// <param name="sender">Auslöser.</param>
    /// <param name="e">Eventargument.</param>
    private void OnTableItemChanged(object sender, EventArgs<TableItemRefCarriageSpeedProperties> e) {
      // Turns data item properties into view model property names. Colour raises both colour
      // properties, and MsecIndex also raises IndicatorText because the indicator is derived from
      // it.
      switch (e.Argument) {
        case TableItemRefCarriageSpeedProperties.Key:
          this.OnPropertyChanged(() => this.Key);
          break;
        case TableItemRefCarriageSpeedProperties.IsUsed:
          this.OnPropertyChanged(() => this.IsUsed);
          break;
        case TableItemRefCarriageSpeedProperties.IsUsedForSave:
          this.OnPropertyChanged(() => this.IsUsedForSave);
          break;
        case TableItemRefCarriageSpeedProperties.ItemColor:
          this.OnPropertyChanged(() => this.ItemColor);
          this.OnPropertyChanged(() => this.Color);
          break;
        case TableItemRefCarriageSpeedProperties.IsFavorite:
          this.OnPropertyChanged(() => this.IsFavorite);
          break;
        case TableItemRefCarriageSpeedProperties.IsOverwritable:
          this.OnPropertyChanged(() => this.IsOverwritable);
          break;
        case TableItemRefCarriageSpeedProperties.MsecIndex:
          this.OnPropertyChanged(() => this.MsecIndex);
          this.OnPropertyChanged(() => this.IndicatorText);
          break;
        case TableItemRefCarriageSpeedProperties.ItemType:
          this.OnPropertyChanged(() => this.ItemType);
          break;
        case TableItemRefCarriageSpeedProperties.SortIndex:
          this.OnPropertyChanged(() => this.SortIndex);
          break;
        case TableItemRefCarriageSpeedProperties.IsUsedInSintralFunction:
          this.OnPropertyChanged(() => this.IsUsedInSintralFunction);
          break;
        case TableItemRefCarriageSpeedProperties.IsInSetup:
          this.OnPropertyChanged(() => this.IsInSetup);
          break;
      }

      // Both events fire for every change, also for properties without a case above: first this
      // item's listeners, then the table's.
      this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefCarriageSpeedProperties>(e.Argument));
      this.ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefCarriageSpeedProperties>(e.Argument));
    }
  }
}
