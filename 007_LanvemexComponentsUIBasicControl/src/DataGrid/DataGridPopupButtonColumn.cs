using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
  using BindingBase = System.Windows.Data.BindingBase;
  /// <summary>
  ///   WPF Data Grid PopupButtonColumn.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
    Justification = "Implementing an existing interface")]
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
    Justification = "Accepted")]
  [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Accepted")]
  internal class DataGridPopupButtonColumn : DataGridColumnBase
  {
    /// <summary>
    /// Both templates share the identity of the popup button's properties, so SyncColumnProperty
    /// can copy them by the same key, and changing them refreshes the cells.
    /// </summary>
    public static readonly DependencyProperty PopupTemplateProperty =
      DataGridPopupButton.PopupTemplateProperty.AddOwner(typeof(DataGridPopupButtonColumn),
        new FrameworkPropertyMetadata(null, NotifyPropertyChangeForRefreshContent));

    public static readonly DependencyProperty ContentTemplateProperty =
      System.Windows.Controls.ContentControl.ContentTemplateProperty.AddOwner(typeof(DataGridPopupButtonColumn),
        new FrameworkPropertyMetadata(null, NotifyPropertyChangeForRefreshContent));

    private static Style defaultEditingElementStyle;

    private static Style defaultElementStyle;

    private BindingBase contentBinding;

    private BindingBase popupContentBinding;

    /// <summary>
    ///   Intializes the <see cref="DataGridPopupButtonColumn" /> class.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.DataGridBoundColumn" />
    static DataGridPopupButtonColumn()
    {
      ElementStyleProperty.OverrideMetadata(typeof(DataGridPopupButtonColumn),
        new FrameworkPropertyMetadata(DefaultElementStyle));

      EditingElementStyleProperty.OverrideMetadata(typeof(DataGridPopupButtonColumn),
        new FrameworkPropertyMetadata(DefaultEditingElementStyle));
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="DataGridPopupButtonColumn" /> class.
    /// </summary>
    [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
    public DataGridPopupButtonColumn()
    {
    }

    /// <summary>
    ///   Gets or sets the browse button content binding.
    /// </summary>
    /// <value>
    ///   The browse button content binding.
    /// </value>
    public BindingBase ContentBinding
    {
      get
      {
        return contentBinding;
      }

      set
      {
        // Comparison is by reference; any new binding object refreshes the cells, even if it is
        // equal to the old one.
        if(ContentBinding != value)
        {
          contentBinding = value;
          NotifyPropertyChanged("ContentBinding");
        }
      }
    }

    /// <summary>
    ///   Gets or sets the browse button content template.
    /// </summary>
    /// <value>
    ///   The browse button content template.
    /// </value>
    public DataTemplate ContentTemplate
    {
      get
      {
        return (DataTemplate) GetValue(ContentTemplateProperty);
      }

      set
      {
        SetValue(ContentTemplateProperty, value);
      }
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
          // An empty style is still set as the default, so that ElementStyle and
          // EditingElementStyle are never null for this column type.
          Style newStyle = new Style(typeof(DataGridPopupButton));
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
          Style newStyle = new Style(typeof(DataGridPopupButton));
          newStyle.Seal();
          defaultElementStyle = newStyle;
        }

        return defaultElementStyle;
      }
    }

    /// <summary>
    ///   Gets or sets the popup content binding.
    /// </summary>
    /// <value>
    ///   The popup content binding.
    /// </value>
    public BindingBase PopupContentBinding
    {
      get
      {
        return popupContentBinding;
      }

      set
      {
        if(PopupContentBinding != value)
        {
          popupContentBinding = value;
          NotifyPropertyChanged("PopupContentBinding");
        }
      }
    }

    /// <summary>
    ///   Gets or sets the popup content template.
    /// </summary>
    /// <value>
    ///   The popup content template.
    /// </value>
    public DataTemplate PopupTemplate
    {
      get
      {
        return (DataTemplate) GetValue(PopupTemplateProperty);
      }

      set
      {
        SetValue(PopupTemplateProperty, value);
      }
    }

    /// <summary>
    ///   Synchronizes the properties between the DataGridColumn and the New Item Placeholder's PopupButton.
    /// </summary>
    /// <param name="popupButton">The popup button.</param>
    internal void SyncProperties(DependencyObject popupButton)
    {
      // The content bindings are rebuilt from the column on every call; a null binding removes any
      // binding left on the element.
      ApplyBinding(popupButton, DataGridPopupButton.PopupContentProperty, PopupContentBinding);
      ApplyBinding(popupButton, System.Windows.Controls.ContentControl.ContentProperty, ContentBinding);
      DataGridHelper.SyncColumnProperty(this, popupButton, DataGridPopupButton.PopupTemplateProperty,
        PopupTemplateProperty);
      DataGridHelper.SyncColumnProperty(this, popupButton, System.Windows.Controls.ContentControl.ContentTemplateProperty,
        ContentTemplateProperty);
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
      return GenerateElement(cell, true);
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
      return GenerateElement(cell, false);
    }

    protected override void RefreshCellContent(FrameworkElement element, string propertyName)
    {
      DataGridCell cell = element as DataGridCell;


      if(cell != null)
      {
        DataGridPopupButton elementContent = cell.Content as DataGridPopupButton;

        // A template change is copied onto the existing button in place and returns early, so the
        // cell is not rebuilt. elementContent is null when the cell holds something else.
        if(propertyName == "PopupTemplate")
        {
          DataGridHelper.SyncColumnProperty(this, elementContent, DataGridPopupButton.PopupTemplateProperty,
            PopupTemplateProperty);
          return;
        }
      }

      base.RefreshCellContent(element, propertyName);
    }

    /// <summary>
    ///   Generates the element.
    /// </summary>
    /// <param name="cell">The cell.</param>
    /// <param name="isEditing">if set to <c>true</c> [is editing].</param>
    private FrameworkElement GenerateElement(DataGridCell cell, bool isEditing)
    {
      // Unlike the check box column, a new button is always created, so switching edit mode
      // replaces the control.
      DataGridPopupButton combobox = new DataGridPopupButton();
      WeakEventManager<DataGridCell, EventArgs>.AddHandler(cell, "Selected",
        OnIsSelectedChanged);
      WeakEventManager<DataGridCell, EventArgs>.AddHandler(cell, "Unselected",
        OnIsSelectedChanged);
      // With false, an editing cell that has no editing style gets no style from the column at
      // all, rather than falling back to ElementStyle.
      ApplyStyle(isEditing, false, combobox);
      ApplyBaseBindings(combobox);
      SyncProperties(combobox);
      // In edit mode the popup opens straight away; in display mode it starts closed.
      combobox.IsDropDownOpen = isEditing;
      return combobox;
    }

    /// <summary>
    ///   Called when editing element is selected or unselected.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The instance containing the event data.</param>
    private static void OnIsSelectedChanged(object sender, EventArgs e)
    {
      DataGridCell cell = sender as DataGridCell;
      // Only DataGridComboBox content is updated here, so a cell holding a DataGridPopupButton
      // does not receive the selection state.
      DataGridComboBox comboBox = cell?.Content as DataGridComboBox;

      if(comboBox != null)
      {
        comboBox.IsSelected = cell.IsSelected;
      }
    }
  }
}
