using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanvemex.Components.UI.CommonResources.Converter;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
  using BindingBase = System.Windows.Data.BindingBase;
  /// <summary>
  ///   Base class for DataGridColumn controls.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
    Justification = "Accepted")]
  [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable",
    Justification = "Parent type doesn't implement IDisposable.")]
  [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Accepted")]
  public abstract class DataGridColumnBase : System.Windows.Controls.DataGridBoundColumn
  {
    /// <summary>
    /// The ContextMenu key is shared with FrameworkElement, and changing it raises a cell refresh
    /// through NotifyPropertyChangeForRefreshContent.
    /// </summary>
    public static readonly DependencyProperty ContextMenuProperty = FrameworkElement.ContextMenuProperty.AddOwner(
      typeof(DataGridColumnBase), new FrameworkPropertyMetadata(null, NotifyPropertyChangeForRefreshContent));

    private BindingBase isReadOnlyBinding;

    private BindingBase isVisibleBinding;

    /// <summary>
    ///   Gets or sets the context menu used when the cell is right-clicked.
    /// </summary>
    /// <value>
    ///   The context menu.
    /// </value>
    public ContextMenu ContextMenu
    {
      get
      {
        return (ContextMenu) GetValue(ContextMenuProperty);
      }

      set
      {
        SetValue(ContextMenuProperty, value);
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether this column is read only.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is read only; otherwise, <c>false</c> .
    /// </value>
    public BindingBase IsReadOnlyBinding
    {
      get
      {
        return isReadOnlyBinding;
      }

      set
      {
        if(isReadOnlyBinding != value)
        {
          isReadOnlyBinding = value;
          NotifyPropertyChanged("IsReadOnlyBinding");
        }
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether this <see cref="DataGridColumnBase" /> is visible.
    /// </summary>
    /// <value>
    ///   <c>true</c> if visible; otherwise, <c>false</c> .
    /// </value>
    public BindingBase IsVisibleBinding
    {
      get
      {
        return isVisibleBinding;
      }

      set
      {
        if(isVisibleBinding != value)
        {
          isVisibleBinding = value;
          NotifyPropertyChanged("IsVisibleBinding");
        }
      }
    }

    /// <summary>
    ///   Notifies the property change for refresh content.
    /// </summary>
    /// <param name="d">The d.</param>
    /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs" /> instance containing the event
    ///   data.</param>
    internal static void NotifyPropertyChangeForRefreshContent(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      (d as DataGridColumnBase)?.NotifyPropertyChanged(e.Property.Name);
    }

    /// <summary>
    ///   Applies the binding.
    /// </summary>
    /// <param name="target">The target.</param>
    /// <param name="property">The property.</param>
    /// <param name="binding">The binding.</param>
    internal void ApplyBinding(DependencyObject target, DependencyProperty property, BindingBase binding)
    {
      // A null binding clears an earlier binding on the target, so reused elements do not keep the
      // settings of a previous column.
      if(binding != null)
      {
        BindingOperations.SetBinding(target, property, binding);
      }
      else
      {
        BindingOperations.ClearBinding(target, property);
      }
    }

    /// <summary>
    ///   Applies the column's Binding to the target.
    /// </summary>
    /// <param name="target">The target.</param>
    /// <param name="property">The property.</param>
    internal void ApplyBinding(DependencyObject target, DependencyProperty property)
    {
      // This uses the column's own Binding, the value binding from DataGridBoundColumn.
      if(Binding != null)
      {
        BindingOperations.SetBinding(target, property, Binding);
      }
      else
      {
        BindingOperations.ClearBinding(target, property);
      }
    }

    /// <summary>
    ///   Applies the style.
    /// </summary>
    /// <param name="isEditing">if set to <c>true</c> [is editing].</param>
    /// <param name="defaultToElementStyle">if set to <c>true</c> [default to element style].</param>
    /// <param name="element">The element.</param>
    internal void ApplyStyle(bool isEditing, bool defaultToElementStyle, FrameworkElement element)
    {
      Style style = PickStyle(isEditing, defaultToElementStyle);

      // A null style leaves the element's current style in place instead of resetting it.
      if(style != null)
      {
        element.Style = style;
      }
    }

    /// <summary>
    ///   Generates an item
    /// </summary>
    /// <param name="cell">DataGridCell to be generated.</param>
    /// <param name="isEditing">ture for editing mode, false for display.</param>
    /// <returns>The generated item</returns>
    internal FrameworkElement GenerateItem(DataGridCell cell, bool isEditing)
    {
      if(isEditing)
      {
        // The cell's DataContext is passed as the data item, so the row item must already be set
        // on the cell.
        return GenerateEditingElement(cell, cell.DataContext);
      }

      return GenerateElement(cell, cell.DataContext);
    }

    /// <summary>
    ///   Applies the base bindings.
    /// </summary>
    /// <param name="control">The control.</param>
    protected void ApplyBaseBindings(DependencyObject control)
    {
      ApplyBinding(control, UIElement.VisibilityProperty, IsVisibleBinding);
      ApplyBinding(control, DataGridAttachedProperties.IsDataGridCellReadOnlyProperty, IsReadOnlyBinding);
      // Only a plain Binding is handled here. A multi-binding or priority binding sets the
      // read-only attached property but leaves IsEnabled alone.
      Binding isReadOnlyBind = IsReadOnlyBinding as Binding;

      if(isReadOnlyBind != null)
      {
        // IsEnabled follows the read-only flag bound just above, inverted, so it is false when
        // the row is read-only.
        Binding newIsEnabledBinding = new Binding { RelativeSource = RelativeSource.Self, Path = new PropertyPath(DataGridAttachedProperties.IsDataGridCellReadOnlyProperty), Converter = new BooleanInvertConverter() };
        ApplyBinding(control, UIElement.IsEnabledProperty, newIsEnabledBinding);
      }
    }

    /// <summary>
    ///   Picks the style to be used during editing and display.
    /// </summary>
    /// <param name="isEditing">if set to <c>true</c> [is editing].</param>
    /// <param name="defaultToElementStyle">if set to <c>true</c> [default to element style].</param>
    /// <returns>
    ///   The style to be used.
    /// </returns>
    private Style PickStyle(bool isEditing, bool defaultToElementStyle)
    {
      Style chosenStyle = isEditing ? EditingElementStyle : ElementStyle;

      // The fallback applies only when the caller allows it. For example, with editing on, the
      // fallback allowed and no editing style, the element style is used.
      if(isEditing && defaultToElementStyle && chosenStyle == null)
      {
        chosenStyle = ElementStyle;
      }

      return chosenStyle;
    }
  }
}
