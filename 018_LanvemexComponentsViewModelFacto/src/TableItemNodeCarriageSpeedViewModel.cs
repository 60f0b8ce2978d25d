namespace Lanvemex.Components.ViewModelFactory {
  using Data;
  using Data.PatternData.Tables;
  using Infrastructure;
  using System;

  /// <summary>
  /// Viewmodel für einen Geschwindigkeitszugriff Node
  /// </summary>
  public class TableItemNodeCarriageSpeedViewModel : TableItemNodeBaseViewModel<ITableItemRefNodeCarriageSpeed>, ITableItemNodeCarriageSpeedViewModel {
    private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

    /// <summary>
    /// Konstruktor für den Zugriff auf den Node eines Geschwindigkeitszugriffs
    /// </summary>
    /// <param name="parentViewModel">Elternviewmodel für das Viewmodel des ITableItemRefNodeCarriageSpeed</param>
    /// <param name="node">ITableItemRefNodeCarriageSpeed für den Viewmodel</param>
    public TableItemNodeCarriageSpeedViewModel(TableItemCarriageSpeedViewModel parentViewModel, ITableItemRefNodeCarriageSpeed node)
      : base(node) {
      // Set in the constructor only; the property has no setter.
      this.ParentViewModel = parentViewModel;
      this.NodeItem.NodeChanged += this.OnNodeChanged;
    }

    /// <summary>
    /// ViewModel für ein ITableItemRefCarriageSpeed Eintrag
    /// </summary>
    public TableItemCarriageSpeedViewModel ParentViewModel {
      get;
    }

    /// <summary>
    /// Geschwindigkeit pro Reihe
    /// </summary>
    public double? Speed {
      get {
        ushort? value = this.NodeItem.Speed;
        // Stored in hundredths as ushort, for example 1234 is shown as 12.34; null stays null.
        return value == null ? null : value.GetValueOrDefault() / 100d;
      }

      set {
        if (this.Speed != value) {
          ushort? newValue = null;
          if (value != null) {
            // Rounds to hundredths, for example 12.345 is stored as 1234 (Math.Round rounds halves
            // to even). Values outside the ushort range are limited to 0 and 655.35 before the cast.
            newValue = (ushort)Math.Max(0d, Math.Min(ushort.MaxValue, Math.Round(value.Value * 100)));
          }

          // Goes into a transaction so the change can be undone; equal values are skipped above so
          // no empty step is recorded.
          TransactionManagerHelper.UseTransaction(TransactionId.TableItemRefCarriageSpeedParameter, () => this.NodeItem.Speed = newValue);
        }
      }
    }

    /// <summary>
    /// Event bei Veränderung einer Node
    /// </summary>
    public event EventHandler<EventArgs<TableItemRefNodeCarriageSpeedProperties>> NodeChanged {
      add {
        this.itemChangedUiWeakEvent.Add(value);
      }

      remove {
        this.itemChangedUiWeakEvent.Remove(value);
      }
    }

    /// <summary>
    /// Beendet die eventweise Änderung an den Eigenschaften der NodeItem Instanz.
    /// </summary>
    public override void Cleanup() {
      // Removes the handler from the node so this view model no longer receives node changes.
      this.NodeItem.NodeChanged -= this.OnNodeChanged;
    }

    /// <summary>
    /// Bearbeitung bei einer Änderung einer Node
    /// </summary>
    /// <param name="sender">Auslöser des Events</param>
    /// <param name="e">Information was sich geändert hat</param>
    private void OnNodeChanged(object sender, EventArgs<TableItemRefNodeCarriageSpeedProperties> e) {
      switch (e.Argument) {
        case TableItemRefNodeCarriageSpeedProperties.Description:
          this.OnPropertyChanged(() => this.Description);
          break;
        case TableItemRefNodeCarriageSpeedProperties.Speed:
          this.OnPropertyChanged(() => this.Speed);
          break;
      }

      // Passes on every node change, also one without a case above.
      this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefNodeCarriageSpeedProperties>(e.Argument));
    }
  }
}
