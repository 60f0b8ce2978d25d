using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
  using BindingBase = System.Windows.Data.BindingBase;
  /// <summary>
  ///   WPF Data Grid CheckBoxColumn.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
    Justification = "Implementing an existing interface")]
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
    Justification = "Accepted")]
  internal class DataGridCheckBoxColumn : DataGridColumnBase
  {
    /// <summary>
    /// IconResource shares the CheckAbleIcon property's identity, so the same key works on the
    /// column and on the cell icon; a change raises a property-changed notification that the grid
    /// uses to refresh the cells.
    /// </summary>
    public static readonly DependencyProperty IconResourceProperty = CheckAbleIcon.IconResourceProperty.AddOwner(
      typeof(DataGridCheckBoxColumn),
      new PropertyMetadata(string.Empty, NotifyPropertyChangeForRefreshContent));

    /// <summary>
    /// Built once on first read and shared by every column of this type; it is sealed, so it must
    /// not be changed after creation.
    /// </summary>
    private static Style defaultEditingElementStyle;

    private static Style defaultElementStyle;

    private BindingBase isEnabledBinding;

    /// <summary>
    ///   Intializes the <see cref="DataGridCheckBoxColumn" /> class.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.DataGridBoundColumn" />
    static DataGridCheckBoxColumn()
    {
      // The static getters run here, so the shared default styles exist before any instance is
      // made and become the metadata defaults for ElementStyle and EditingElementStyle.
      ElementStyleProperty.OverrideMetadata(typeof(DataGridCheckBoxColumn),
        new FrameworkPropertyMetadata(DefaultElementStyle));

      EditingElementStyleProperty.OverrideMetadata(typeof(DataGridCheckBoxColumn),
        new FrameworkPropertyMetadata(DefaultEditingElementStyle));
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="DataGridCheckBoxColumn" /> class.
    /// </summary>
    [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
    public DataGridCheckBoxColumn()
    {
    }

    /// <summary>
    ///   Gets the default editing element style.
    /// </summary>
    /// <value>
    ///   The default element style.
    /// </value>
    public static Style DefaultEditingElementStyle
    {
      get
      {
        if(defaultEditingElementStyle == null)
        {
          // An alpha of 1 gives a background that is nearly transparent but still hit-testable, so
          // clicks on empty parts of the icon reach it; a null background would let them fall
          // through. The icon is not focusable, so keyboard focus stays on the cell.
          Style newStyle = new Style(typeof(CheckAbleIcon))
                           {
                             Setters =
                             {
                               new Setter(Control.BackgroundProperty,
                                 new SolidColorBrush(Color.FromArgb(1, 0, 0, 0))),
                               new Setter(UIElement.FocusableProperty, false)
                             }
                           };
          // Sealing is required before a style is shared as a dependency property default;
          // changing it afterwards throws.
          newStyle.Seal();
          defaultEditingElementStyle = newStyle;
        }

        return defaultEditingElementStyle;
      }
    }

    /// <summary>
    ///   Gets the default element style.
    /// </summary>
    /// <value>
    ///   The default element style.
    /// </value>
    public static Style DefaultElementStyle
    {
      get
      {
        if(defaultElementStyle == null)
        {
          // Same setters as the editing style, so the cell looks the same whether or not it is
          // being edited.
          Style newStyle = new Style(typeof(CheckAbleIcon))
                           {
                             Setters =
                             {
                               new Setter(Control.BackgroundProperty,
                                 new SolidColorBrush(Color.FromArgb(1, 0, 0, 0))),
                               new Setter(UIElement.FocusableProperty, false)
                             }
                           };
          newStyle.Seal();
          defaultElementStyle = newStyle;
        }

        return defaultElementStyle;
      }
    }

    /// <summary>
    ///   Gets or sets the icon resource.
    /// </summary>
    /// <value>
    ///   The icon resource.
    /// </value>
    public string IconResource
    {
      get
      {
        return (string) GetValue(IconResourceProperty);
      }

      set
      {
        SetValue(IconResourceProperty, value);
      }
    }

    /// <summary>
    ///   Gets or sets the IsEnabled property binding for the Datagrid checkboxes.
    /// </summary>
    public BindingBase IsEnabledBinding
    {
      get
      {
        return isEnabledBinding;
      }

      set
      {
        // Comparison is by reference, so assigning an equal but distinct binding still raises a
        // notification and refreshes the cells.
        if(isEnabledBinding != value)
        {
          isEnabledBinding = value;
          NotifyPropertyChanged("IsEnabledBinding");
        }
      }
    }

    /// <summary>
    ///   Synchronizes the properties between the DataGridColumn and the New Item Placeholder's CheckAbleIcon.
    /// </summary>
    /// <param name="checkAbleIcon">The check box.</param>
    internal void SyncProperties(DependencyObject checkAbleIcon)
    {
      DataGridHelper.SyncColumnProperty(this, checkAbleIcon, CheckAbleIcon.IconResourceProperty,
        IconResourceProperty);
    }

    /// <summary>
    ///   Creates the editing element.
    /// </summary>
    /// <param name="cell">DataGridCell to be created.</param>
    /// <param name="dataItem">Data item instance to be used.</param>
    /// <returns>
    ///   A stylable control to be used during editing.
    /// </returns>
    protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
    {
      return GenerateCheckAbleIcon(cell, true);
    }

    /// <summary>
    ///   Creates the default display cell for the element.
    /// </summary>
    /// <param name="cell">DataGridCell to be created.</param>
    /// <param name="dataItem">Data item instance to be used.</param>
    /// <returns>
    ///   A stylable control to be used during display.
    /// </returns>
    protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
    {
      return GenerateCheckAbleIcon(cell, false);
    }

    /// <summary>
    ///   Prepares the cell for edit.
    /// </summary>
    /// <param name="editingElement">The editing element.</param>
    /// <param name="editingEventArgs">The editing event arguments.</param>
    /// <returns>
    ///   The preparation for the cell edit
    /// </returns>
    protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
    {
      // The framework can pass another element type here; in that case false is returned as the
      // value to restore on cancel.
      CheckAbleIcon checkAbleIcon = editingElement as CheckAbleIcon;

      if(checkAbleIcon == null)
      {
        return false;
      }

      // Without focus, the space key in the same gesture would not reach the icon.
      checkAbleIcon.Focus();

      bool oldValue = checkAbleIcon.IsChecked;

      // IsMouseOver casts to MouseEventArgs, which is only reached after IsMouseLeftButtonDown has
      // confirmed a mouse button event, because || and && stop early.
      if((IsMouseLeftButtonDown(editingEventArgs) && IsMouseOver(checkAbleIcon, editingEventArgs)) ||
        IsSpaceKeyDown(editingEventArgs))
      {
        checkAbleIcon.IsChecked = !oldValue;
      }

      // The returned value is kept by the grid and handed back if the edit is cancelled.
      return oldValue;
    }

    protected override void RefreshCellContent(FrameworkElement element, string propertyName)
    {
      // Only IconResource is pushed straight to the live icon; every other property name goes
      // through the base refresh.
      FrameworkElement frameworkElement = (element as DataGridCell)?.Content as FrameworkElement;
      if(frameworkElement != null && propertyName == "IconResource")
      {
        DataGridHelper.SyncColumnProperty(this, frameworkElement, CheckAbleIcon.IconResourceProperty, IconResourceProperty);
      }

      base.RefreshCellContent(element, propertyName);
    }

    /// <summary>
    /// Determines whether the reference object is the new item placeholder.
    /// </summary>
    /// <param name="referenceObject">The reference object.</param>
    private bool IsNewItemPlaceholder(Object referenceObject)
    {
      return (referenceObject == DataGridHelper.GetDataGridNewItemsPlaceholder()) ||
             (referenceObject == CollectionView.NewItemPlaceholder);
    }

    /// <summary>
    ///   Generates the check able icon.
    /// </summary>
    /// <param name="cell">The cell.</param>
    /// <param name="isEditing">if set to <c>true</c> [is editing].</param>
    private CheckAbleIcon GenerateCheckAbleIcon(DataGridCell cell, bool isEditing)
    {
      // An existing icon in the cell is reused, so switching between display and editing keeps one
      // control and its state.
      CheckAbleIcon checkAbleIcon = cell.Content as CheckAbleIcon ?? new CheckAbleIcon();
      // Weak handlers let cells be collected even though this column outlives them. The same
      // handlers are added again each time an element is generated for the cell.
      WeakEventManager<DataGridCell, EventArgs>.AddHandler(cell, "Selected",
        OnIsSelectedChanged);
      WeakEventManager<DataGridCell, EventArgs>.AddHandler(cell, "Unselected",
        OnIsSelectedChanged);

      // The placeholder row is never editable. The enabled binding applied below can still
      // override this value.
      if(IsNewItemPlaceholder(cell.DataContext))
      {
        checkAbleIcon.IsEnabled = false;
      }

      // Order matters: the style is set before the bindings, and the explicit IsEnabledBinding
      // comes last, so it replaces the enabled binding made by ApplyBaseBindings.
      SyncProperties(checkAbleIcon);
      ApplyStyle(isEditing, true, checkAbleIcon);
      ApplyBaseBindings(checkAbleIcon);
      ApplyBinding(checkAbleIcon, IconCheckBox.IsCheckedProperty);
      ApplyBinding(checkAbleIcon, UIElement.IsEnabledProperty, IsEnabledBinding);
      return checkAbleIcon;
    }

    /// <summary>
    ///   Determines whether the mouse left button is down.
    /// </summary>
    /// <param name="e">The RoutedEventArgs</param>
    /// <returns>True if the mouse is pressed</returns>
    private static bool IsMouseLeftButtonDown(RoutedEventArgs e)
    {
      MouseButtonEventArgs mouseButtonEventArgs = e as MouseButtonEventArgs;

      return mouseButtonEventArgs != null &&
             mouseButtonEventArgs.ChangedButton == MouseButton.Left &&
             mouseButtonEventArgs.ButtonState == MouseButtonState.Pressed;
    }

    /// <summary>
    ///   Determines whether the mouse is over the specified check box.
    /// </summary>
    /// <param name="checkAbleIcon">The check box.</param>
    /// <param name="e">The RoutedEventArgs</param>
    /// <returns>
    ///   <c>true</c> if the mouse is hovering over the check box; otherwise, <c>false</c> .
    /// </returns>
    private static bool IsMouseOver(UIElement checkAbleIcon, RoutedEventArgs e)
    {
      // The position is taken relative to the icon, so the hit test covers only the icon's own
      // area, including the near-transparent background.
      return checkAbleIcon.InputHitTest(((MouseEventArgs) e).GetPosition(checkAbleIcon)) != null;
    }

    /// <summary>
    ///   Determines whether the space key is down.
    /// </summary>
    /// <param name="e">The RoutedEventArgs</param>
    /// <returns>True if the space key is down</returns>
    private static bool IsSpaceKeyDown(RoutedEventArgs e)
    {
      KeyEventArgs keyEventArgs = e as KeyEventArgs;

      // Checking both the routed event and the key state skips key-up and repeated input left over
      // from other handlers.
      return keyEventArgs != null &&
             keyEventArgs.RoutedEvent == Keyboard.KeyDownEvent &&
             (keyEventArgs.KeyStates & KeyStates.Down) == KeyStates.Down &&
             keyEventArgs.Key == Key.Space;
    }

    /// <summary>
    ///   Called when [is selected changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The instance containing the event data.</param>
    private static void OnIsSelectedChanged(object sender, EventArgs e)
    {
      DataGridCell cell = sender as DataGridCell;
      // The selected state of the cell is copied to the icon so it can change how it looks.
      CheckAbleIcon comboBox = cell?.Content as CheckAbleIcon;

      if(comboBox != null)
      {
        comboBox.IsSelected = cell.IsSelected;
      }
    }
  }
}
