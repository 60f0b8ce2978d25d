using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    /// <summary>
    /// Contains available AttachedProperties for the DataGrid.
    /// </summary>
    public class DataGridAttachedProperties
    {
        /// <summary>
        ///     when true avoids the rendering and measuring of new & removed items
        /// </summary>
        public static readonly DependencyProperty CanDefineByDefaultProperty = DependencyProperty.RegisterAttached(
            "CanDefineByDefault", 
            typeof(bool), 
            typeof(DataGridAttachedProperties), 
            new PropertyMetadata(false));

        /// <summary>
        ///     The group name of the parent ColumnHeader inside of a group of ColumnHeaders
        /// </summary>
        public static readonly DependencyProperty ColumnHeaderHeaderNameProperty =
            DependencyProperty.RegisterAttached(
                "ColumnHeaderHeaderName", typeof(string), typeof(DataGridAttachedProperties), new PropertyMetadata(null));

        /// <summary>
        /// Height of the ColumnHeaderIcon
        /// </summary>
        public static readonly DependencyProperty HeaderIconHeightProperty = DependencyProperty.RegisterAttached(
            "HeaderIconHeight", 
            typeof(double), 
            typeof(DataGridAttachedProperties), 
            new FrameworkPropertyMetadata(
                0.0));

        /// <summary>
        /// Resource name of the ColumnHeaderIcon
        /// </summary>
        public static readonly DependencyProperty HeaderIconResourceProperty = DependencyProperty.RegisterAttached(
            "HeaderIconResource", 
            typeof(string), 
            typeof(DataGridAttachedProperties), 
            new FrameworkPropertyMetadata(
                null));

        /// <summary>
        /// Width of the ColumnHeaderIcon
        /// </summary>
        public static readonly DependencyProperty HeaderIconWidthProperty = DependencyProperty.RegisterAttached(
            "HeaderIconWidth", 
            typeof(double), 
            typeof(DataGridAttachedProperties), 
            new FrameworkPropertyMetadata(
                0.0));

        /// <summary>
        ///     The inner control text block style.
        /// </summary>
        public static readonly DependencyProperty InnerControlTextBlockStyleProperty =
            DependencyProperty.RegisterAttached(
                "InnerControlTextBlockStyle", 
                typeof(Style), 
                typeof(DataGridAttachedProperties), 
                new PropertyMetadata(null));

        /// <summary>
        ///     The inner custom control template.
        /// </summary>
        public static readonly DependencyProperty InnerCustomControlTemplateProperty =
            DependencyProperty.RegisterAttached(
                "InnerCustomControlTemplate", 
                typeof(ControlTemplate), 
                typeof(DataGridAttachedProperties), 
                new PropertyMetadata(null));

        /// <summary>
        ///     The inner custom edit control template.
        /// </summary>
        public static readonly DependencyProperty InnerCustomEditControlTemplateProperty =
            DependencyProperty.RegisterAttached(
                "InnerCustomEditControlTemplate", 
                typeof(ControlTemplate), 
                typeof(DataGridAttachedProperties), 
                new PropertyMetadata(null));

        /// <summary>
        /// Sets true to Datagrid Cell which should be read only.
        /// </summary>
        public static readonly DependencyProperty IsDataGridCellReadOnlyProperty = DependencyProperty.RegisterAttached(
            "IsDataGridCellReadOnly", 
            typeof(bool), 
            typeof(DataGridAttachedProperties), 
            new UIPropertyMetadata(
                false));

        /// <summary>
        /// defines whether the item has the highLight or not.
        /// </summary>
        public static readonly DependencyProperty IsMouseOverHighLightProperty = DependencyProperty.RegisterAttached(
            "IsMouseOverHighLight", 
            typeof(bool), 
            typeof(DataGridAttachedProperties), 
            new PropertyMetadata(false));

        /// <summary>
        ///     Indicates whether the <see cref="DataGridRowHeader" /> Content binding path is set.
        /// </summary>
        public static readonly DependencyProperty IsRowHeaderContentBindingPathSetProperty =
            DependencyProperty.RegisterAttached(
                "IsRowHeaderContentBindingPathSet", 
                typeof(bool), 
                typeof(DataGridAttachedProperties), 
                new PropertyMetadata(false));

        /// <summary>
        ///     Gets the CanDefineByDefault property. This dependency property
        ///     indicates when true avoids the rendering and measuring of new & removed items
        /// </summary>
        public static bool GetCanDefineByDefault(DependencyObject obj)
        {
            // This throws on a null obj, as do all the accessors in this class.
            return (bool)obj.GetValue(CanDefineByDefaultProperty);
        }

        /// <summary>
        ///     Gets the ColumnHeaderHeaderName property. This dependency property
        ///     indicates the group name of the parent ColumnHeader inside of a group of ColumnHeaders
        /// </summary>
        public static string GetColumnHeaderGroupName(DependencyObject obj)
        {
            // This reads the value registered as ColumnHeaderHeaderName.
            return (string)obj.GetValue(ColumnHeaderHeaderNameProperty);
        }

        /// <summary>
        /// Gets HeaderIconHeight property
        /// </summary>
        public static double GetHeaderIconHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(HeaderIconHeightProperty);
        }

        /// <summary>
        /// Gets HeaderIconResource property
        /// </summary>
        public static string GetHeaderIconResource(DependencyObject obj)
        {
            return (string)obj.GetValue(HeaderIconResourceProperty);
        }

        /// <summary>
        /// Gets HeaderIconWidth property
        /// </summary>
        public static double GetHeaderIconWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(HeaderIconWidthProperty);
        }

        /// <summary>
        ///     Gets the InnerControlTextBlockStyle property. This dependency property
        ///     indicates the style of TextBlock in the Datagrids Default-Templates.
        /// </summary>
        public static Style GetInnerControlTextBlockStyle(DependencyObject obj)
        {
            return (Style)obj.GetValue(InnerControlTextBlockStyleProperty);
        }

        /// <summary>
        ///     Gets the InnerCustomControlTemplate property. This dependency property
        ///     indicates the custom ControlTemplate of the inner control in a <see cref="DataGridTemplateColumn" />.
        /// </summary>
        public static ControlTemplate GetInnerCustomControlTemplate(DependencyObject obj)
        {
            return (ControlTemplate)obj.GetValue(InnerCustomControlTemplateProperty);
        }

        /// <summary>
        ///     Gets the InnerCustomEditControlTemplate property. This dependency property
        ///     indicates the custom EditControlTemplate of the inner control in a <see cref="DataGridTemplateColumn" />.
        /// </summary>
        public static ControlTemplate GetInnerCustomEditControlTemplate(DependencyObject obj)
        {
            return (ControlTemplate)obj.GetValue(InnerCustomEditControlTemplateProperty);
        }

        /// <summary>
        /// Gets IsDataGridCellReadOnlyProperty property
        /// </summary>
        public static bool GetIsDataGridCellReadOnly(UIElement element)
        {
            // The accessor takes a UIElement, so it cannot be called on a non-visual
            // DependencyObject.
            return (bool)element.GetValue(IsDataGridCellReadOnlyProperty);
        }

        /// <summary>
        /// Gets IsMouseOverHighLight property
        /// </summary>
        public static bool GetIsMouseOverHighLight(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsMouseOverHighLightProperty);
        }

        /// <summary>
        ///     Gets the IsRowHeaderContentBindingPathSet property. This dependency property
        ///     indicates whether the <see cref="DataGridRowHeader" /> Content binding path is set.
        /// </summary>
        public static bool GetIsRowHeaderContentBindingPathSet(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsRowHeaderContentBindingPathSetProperty);
        }

        /// <summary>
        ///     Sets the CanDefineByDefault property. This dependency property
        ///     indicates when true avoids the rendering and measuring of new & removed items
        /// </summary>
        public static void SetCanDefineByDefault(DependencyObject obj, bool value)
        {
            obj.SetValue(CanDefineByDefaultProperty, value);
        }

        /// <summary>
        ///     Sets the ColumnHeaderHeaderName property. This dependency property
        ///     indicates the group name of the parent ColumnHeader inside of a group of ColumnHeaders
        /// </summary>
        public static void SetColumnHeaderGroupName(DependencyObject obj, string value)
        {
            // This writes the value registered as ColumnHeaderHeaderName.
            obj.SetValue(ColumnHeaderHeaderNameProperty, value);
        }

        /// <summary>
        /// Sets HeaderIconHeight property
        /// </summary>
        public static void SetHeaderIconHeight(DependencyObject obj, double value)
        {
            obj.SetValue(HeaderIconHeightProperty, value);
        }

        /// <summary>
        /// Sets HeaderIconResource property
        /// </summary>
        public static void SetHeaderIconResource(DependencyObject obj, string value)
        {
            obj.SetValue(HeaderIconResourceProperty, value);
        }

        /// <summary>
        /// Sets HeaderIconWidth property
        /// </summary>
        public static void SetHeaderIconWidth(DependencyObject obj, double value)
        {
            obj.SetValue(HeaderIconWidthProperty, value);
        }

        /// <summary>
        ///     Sets the InnerControlTextBlockStyle property. This dependency property
        ///     indicates the style of TextBlock in the Datagrids Default-Templates.
        /// </summary>
        public static void SetInnerControlTextBlockStyle(DependencyObject obj, Style value)
        {
            obj.SetValue(InnerControlTextBlockStyleProperty, value);
        }

        /// <summary>
        ///     Sets the InnerCustomControlTemplate property. This dependency property
        ///     indicates the custom ControlTemplate of the inner control in a <see cref="DataGridTemplateColumn" />.
        /// </summary>
        public static void SetInnerCustomControlTemplate(DependencyObject obj, ControlTemplate value)
        {
            obj.SetValue(InnerCustomControlTemplateProperty, value);
        }

        /// <summary>
        ///     Sets the InnerCustomEditControlTemplate property. This dependency property
        ///     indicates the custom EditControlTemplate of the inner control in a <see cref="DataGridTemplateColumn" />.
        /// </summary>
        public static void SetInnerCustomEditControlTemplate(DependencyObject obj, ControlTemplate value)
        {
            obj.SetValue(InnerCustomEditControlTemplateProperty, value);
        }

        /// <summary>
        /// Sets IsDataGridCellReadOnlyProperty property (true or false)
        /// </summary>
        public static void SetIsDataGridCellReadOnly(UIElement element, bool value)
        {
            // The accessor takes a UIElement, matching the getter.
            element.SetValue(IsDataGridCellReadOnlyProperty, value);
        }

        /// <summary>
        /// Sets IsMouseOverHighLight property ( true or false )
        /// </summary>
        public static void SetIsMouseOverHighLight(DependencyObject obj, bool value)
        {
            obj.SetValue(IsMouseOverHighLightProperty, value);
        }

        /// <summary>
        ///     Sets the IsRowHeaderContentBindingPathSet property. This dependency property
        ///     indicates whether the <see cref="DataGridRowHeader" /> Content binding path is set.
        /// </summary>
        public static void SetIsRowHeaderContentBindingPathSet(DependencyObject obj, bool value)
        {
            obj.SetValue(IsRowHeaderContentBindingPathSetProperty, value);
        }
    }
}
