/*
 * Wraps one function-call table row for binding. Getters read straight from DataItem. Setters act
 * only when the new value differs and write to DataItem inside a transaction through
 * TransactionManagerHelper. The constructor subscribes to DataItem.TableItemChanged and Cleanup
 * removes that subscription. OnTableItemChanged turns each row change into PropertyChanged, raises
 * this item's ItemChanged, and then forwards the change to the parent table.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
  [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
  public class TableItemGlobalSintralFunctionCallViewModel : TableItemRefBaseViewModel<TableGlobalSintralFunctionCallViewModel, ITableItemRefGlobalSintralFunctionCall>, ITableItemGlobalSintralFunctionCallViewModel
  {
    #region Members

    public TableItemGlobalSintralFunctionCallViewModel(TableGlobalSintralFunctionCallViewModel parentViewModel,
                                                       ITableItemRefGlobalSintralFunctionCall tableDataItem)
      : base(parentViewModel, tableDataItem)
    {
      this.DataItem.TableItemChanged += this.OnTableItemChanged;
    }

    private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

    #endregion Members

    #region Properties

    /// <summary>
    /// Example output: the type name, then "Key : 5", a tab, then "Description :" and the
    /// translated description.
    /// </summary>
    public string DebuggerDisplay
      => string.Format("{0} {1} : {2} \t {3} : {4}", typeof(TableItemGlobalSintralFunctionCallViewModel).Name, "Key", this.Key.Key, "Description", this.Description);

    public string Description
    {
      // The row stores a text ID; the getter returns the text for the current language.
      get { return TranslationManager.GetTextByGID(this.DataItem.Description); }
      set
      {
        // The comparison uses the translated text, but the setter stores value unchanged as the
        // row's description.
        if (this.Description != value)
        {
          Func<string> funcGetter = () =>
                                    {
                                      return this.DataItem.Description = value;
                                    };
          TransactionManagerHelper.UseTransaction(TransactionId.TransactionUseLoadedQueryList, funcGetter);
        }
      }
    }

    /// <summary>
    /// Always empty for this item type.
    /// </summary>
    public string IndicatorText => string.Empty;

    public string InstructionCode
    {
      get
      {
        // Null or empty is returned unchanged, so Replace is never called on null.
        if (string.IsNullOrEmpty(this.DataItem.InstructionCode))
        {
          return this.DataItem.InstructionCode;
        }
        // Line breaks and tabs are stored as the two-character sequences backslash-n and
        // backslash-t. For example, a stored a\nb is shown as "a", a line break, then "b".
        return this.DataItem.InstructionCode.Replace("\\n", "\n").Replace("\\t", "\t");
      }
      set
      {
        // Compares against the decoded form, so text equal to what is already shown writes
        // nothing.
        if (this.InstructionCode != value)
        {
          Func<string> funcGetter =
            () => this.DataItem.InstructionCode = value.Replace("\n", "\\n").Replace("\t", "\\t");
          TransactionManagerHelper.UseTransaction(TransactionId.TransactionUseLoadedQueryList, funcGetter);
        }
      }
    }

    public bool IsSubItem => this.DataItem.IsSubItem;

    public ushort MainIndex => this.DataItem.MainIndex;

    public string Name
    {
      get { return this.DataItem.Name; }
      set
      {
        if (this.Name != value)
        {
          Func<string> funcGetter = () =>
                                    {
                                      return this.DataItem.Name = value;
                                    };
          TransactionManagerHelper.UseTransaction(TransactionId.TransactionUseLoadedQueryList, funcGetter);
        }
      }
    }

    public SintralInstructionPosition? Position
    {
      get { return this.DataItem.Position; }
      set
      {
        // The comparison is on the nullable value, so a change between null and a position counts
        // as different.
        if (this.Position != value)
        {
          Func<SintralInstructionPosition?> funcGetter =
            () => { return this.DataItem.Position = value; };
          TransactionManagerHelper.UseTransaction(TransactionId.TransactionUseLoadedQueryList, funcGetter);
        }
      }
    }

    public ISintralUsedTableKeysData SintralUsedTableKeysData => this.DataItem.SintralUsedTableKeysData;

    public ushort SubIndex => this.DataItem.SubIndex;

    public override int CompareTo(object obj)
    {
      TableItemGlobalSintralFunctionCallViewModel viewModel = obj as TableItemGlobalSintralFunctionCallViewModel;
      if (viewModel != null)
      {
        // Orders items of this type ascending by key number. For example, keys 3 and 7 give -4, so
        // key 3 sorts first.
        return this.Key.Key - viewModel.Key.Key;
      }

      // Any other object is compared by the base class.
      return base.CompareTo(obj);
    }
    #endregion Properties

    #region Events

    #region Public Events

    public event EventHandler<EventArgs<TableItemRefGlobalSintralFunctionCallProperties>> ItemChanged
    {
      add { this.itemChangedUiWeakEvent.Add(value); }
      remove { this.itemChangedUiWeakEvent.Remove(value); }
    }

    #endregion Public Events
    #endregion Events

    #region Methods

    #region Public Methods

    public override void OnLanguageChanged()
    {
      // Description depends on the language, so bindings are told to read it again before the base
      // handling runs.
      this.OnPropertyChanged(() => this.Description);
      base.OnLanguageChanged();
    }

    /// <summary>
    ///   Bereitet die ViewModel auf die Zerstörung vor.
    /// </summary>
    public override void Cleanup()
    {
      // Removes the subscription made in the constructor.
      this.DataItem.TableItemChanged -= this.OnTableItemChanged;
    }

    public override string ToString()
    {
      return this.DebuggerDisplay;
    }

    #endregion Public Methods

    #region Private Methods

    private void OnTableItemChanged(object sender, EventArgs<TableItemRefGlobalSintralFunctionCallProperties> eventArgs)
    {
      // Values not listed here raise no PropertyChanged, but both events below still fire.
      switch (eventArgs.Argument)
      {
        case TableItemRefGlobalSintralFunctionCallProperties.Key:
          this.OnPropertyChanged(() => this.Key);
          break;

        case TableItemRefGlobalSintralFunctionCallProperties.IsUsed:
          this.OnPropertyChanged(() => this.IsUsed);
          break;
        case TableItemRefGlobalSintralFunctionCallProperties.IsUsedForSave:
          this.OnPropertyChanged(() => this.IsUsedForSave);
          break;

        case TableItemRefGlobalSintralFunctionCallProperties.Description:
          this.OnPropertyChanged(() => this.Description);
          break;
        case TableItemRefGlobalSintralFunctionCallProperties.Name:
          this.OnPropertyChanged(() => this.Name);
          break;
        case TableItemRefGlobalSintralFunctionCallProperties.InstructionCode:
          this.OnPropertyChanged(() => this.InstructionCode);
          break;
        case TableItemRefGlobalSintralFunctionCallProperties.Position:
          this.OnPropertyChanged(() => this.Position);
          break;
      }

      // This item's own subscribers are notified first, then the parent table.
      this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<TableItemRefGlobalSintralFunctionCallProperties>(eventArgs.Argument));

      // Im Parent melden
      this.ParentViewModel.FireItemChangeEvent(this, new EventArgs<TableItemRefGlobalSintralFunctionCallProperties>(eventArgs.Argument));
    }
    #endregion Private Methods

    #endregion Methods
  }
}
