/*
 * Holds a fixed list of table kinds as checkable items for the setup selection view. Items are
 * created once in a set order, all enabled and selected. ExistingTableKinds enables only the kinds
 * that are present and clears the others. Every item selection change calls back into the view
 * model so the tri-state IsAllSelected is refreshed. SelectedTableKinds returns the enabled,
 * checked kinds.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Linq.Expressions;
  using Lanvemex.Components.Data.PatternData.Tables;
  using Lanvemex.ExtensionMethods;
  using Lanvemex.Translation;

  internal class SetupSelectionViewModel : ViewModelBase
  {
    private TableKindItem[] tableKindItems;

    public bool? IsAllSelected
    {
      get
      {
        // Only enabled items count: the result is true when all are checked, false when none are,
        // and null when mixed. With no enabled items the first check already yields true.
        if (this.Items.Where(c => c.IsEnabled).All(c => c.IsSelected))
        {
          return true;
        }
        if (this.Items.Where(c => c.IsEnabled).All(c => !c.IsSelected))
        {
          return false;
        }
        return null;
      }

      set
      {
        // A null value from the checkbox's third state is ignored, as is a value equal to the
        // current state.
        if (value == null || value == this.IsAllSelected)
        {
          return;
        }

        this.Items
          .Where(c => c.IsEnabled)
          .ForEach(c => c.IsSelected = value.Value);

        this.OnAutoPropertyChanged("IsAllSelected");
      }
    }

    public TableKindItem[] Items
    {
      get
      {
        if (this.tableKindItems == null)
        {
          this.tableKindItems = this.CreateItems();
        }

        // A copy of the array is returned on each read, but it holds the same item instances, so
        // changes to items take effect.
        return this.tableKindItems.ToArray();
      }
    }

    public TableKind[] ExistingTableKinds
    {
      set
      {
        // Kinds missing from the given array are disabled, and disabled items are also unchecked,
        // so they can never appear in SelectedTableKinds.
        foreach (var tableKindItem in this.Items)
        {
          tableKindItem.IsEnabled = value.Contains(tableKindItem.Kind);
          if (!tableKindItem.IsEnabled)
          {
            tableKindItem.IsSelected = false;
          }
        }
      }
    }

    public TableKind[] SelectedTableKinds
    {
      get
      {
        // The kinds come back in the fixed order set in CreateItems.
        return
          this.tableKindItems.Where(item => item.IsEnabled && item.IsSelected)
            .Select(item => item.Kind)
            .ToArray();
      }
    }

    private TableKindItem[] CreateItems()
    {
      // This array sets the display order and which kinds exist at all.
      TableKind[] orderedTableKinds =
      {
          TableKind.HorizontalInterfaceL,
          TableKind.HorizontalInterfaceR,
          TableKind.HorizontalInterfaceLC,
          TableKind.AuxTakeDown,
          TableKind.MainTakeDown,
          TableKind.FineTakeDown,
          TableKind.ControlLamella,
          TableKind.ControlLamellaNew,
          TableKind.YarnCarrierTypeYPI,
          TableKind.YarnCarrierTypeYCI,
          TableKind.YarnCarrierTypeYDI,
          TableKind.YarnCarrierTypeU,
          TableKind.YarnCarrierTypeYE
      };

      var fatEntryItems = new List<TableKindItem>();
      foreach (var tableKind in orderedTableKinds)
      {
        // For example AuxTakeDown gives the label key "SetupSelectionControl_Label_AuxTakeDown",
        // and ControlLamella keeps the default image key "ControlLamella16".
        string labelKey = "SetupSelectionControl_Label_" + tableKind;
        string vectorKey = tableKind + "16";

        // The take-down and yarn carrier kinds use differently named image keys; all other kinds
        // keep the default.
        switch (tableKind)
        {
          case TableKind.AuxTakeDown:
            vectorKey = "MainTakeDown16";
            break;

          case TableKind.MainTakeDown:
            vectorKey = "AuxTakeDown16";
            break;

          case TableKind.YarnCarrierTypeYPI:
            vectorKey = "YarnCarrierPlatingYPI16";
            break;

          case TableKind.YarnCarrierTypeYCI:
            vectorKey = "YarnCarrierCorrectionYCI16";
            break;

          case TableKind.YarnCarrierTypeYDI:
            vectorKey = "YarnCarrierStaggeringYDI16";
            break;

          case TableKind.YarnCarrierTypeU:
            vectorKey = "YarnCarrierTypeU16";
            break;

          case TableKind.YarnCarrierTypeYE:
            vectorKey = "YlcWheel16";
            break;

          case TableKind.YarnCarrierTypeF:
            break;
        }

        fatEntryItems.Add(new TableKindItem(this.OnItemSelectionChanged)
        {
          IsEnabled = true,
          IsSelected = true,
          LabelKey = labelKey,
          Kind = tableKind,
          ImageVectorKey = vectorKey
        });
      }


      return fatEntryItems.ToArray();
    }

    /// <summary>
    /// This raises the IsAllSelected change; it returns true only to fit the Func&lt;bool&gt;
    /// callback that items expect.
    /// </summary>
    private bool OnItemSelectionChanged()
    {
      this.OnPropertyChanged(() => this.IsAllSelected);
      return true;
    }

    public class TableKindItem : BindingBase
    {
      private readonly Func<bool> selectionChange;
      private bool isSelected;
      private bool isEnabled;
      private string label;

      public TableKindItem(Func<bool> selectionChange)
      {
        this.selectionChange = selectionChange;
      }

      public bool IsEnabled
      {
        set
        {
          if (this.isEnabled != value)
          {
            this.isEnabled = value;
            this.OnAutoPropertyChanged("IsEnabled");
          }
        }

        get
        {
          return this.isEnabled;
        }
      }

      public bool IsSelected
      {
        set
        {
          if (this.isSelected != value)
          {
            this.isSelected = value;
            this.OnAutoPropertyChanged("IsSelected");
            // The callback runs only on a real change, so setting the same value again does not
            // refresh IsAllSelected.
            this.selectionChange.Invoke();
          }
        }

        get
        {
          return this.isSelected;
        }
      }

      public string ImageVectorKey { get; set; }
      public Lanvemex.Components.Data.PatternData.Tables.TableKind Kind { get; set; }
      public string LabelKey { get; set; }

      public string Label
      {
        get
        {
          // An explicitly set label wins; otherwise the key is translated on each read, so a
          // language change shows up without resetting the label.
          if (string.IsNullOrEmpty(this.label))
          {
            return TranslationManager.Translation[this.LabelKey].ToString();
          }
          return this.label;
        }
        set
        {
          if (this.label != value)
          {
            this.label = value;
            this.OnAutoPropertyChanged("Label");
          }
        }
      }
    }
  }
}
