using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    /// <summary>
    ///     A data grid combo box that shows an additional headline item.
    /// </summary>
    [TemplatePart(Name = PartHeadLinePresenter)]
    public class HeadLineComboBox : DataGridComboBox
    {
        /// <summary>
        /// All three headline properties share the Change callback, so no extra logic runs when
        /// they change.
        /// </summary>
        public static readonly DependencyProperty HeadLineItemProperty = DependencyProperty.Register(
            "HeadLineItem",
            typeof(object),
            typeof(HeadLineComboBox),
            new FrameworkPropertyMetadata(null, Change));

        /// <summary>
        /// This is a FrameworkPropertyMetadata, while the selector below uses plain
        /// PropertyMetadata; neither sets any option flags.
        /// </summary>
        public static readonly DependencyProperty HeadLineTemplateProperty = DependencyProperty.Register(
            "HeadLineTemplate",
            typeof(DataTemplate),
            typeof(HeadLineComboBox),
            new FrameworkPropertyMetadata(null, Change));

        public static readonly DependencyProperty HeadLineTemplateSelectorProperty = DependencyProperty.Register(
            "HeadLineTemplateSelector",
            typeof(DataTemplateSelector),
            typeof(HeadLineComboBox),
            new PropertyMetadata(null, Change));

        /// <summary>
        /// This must match the x:Name of the presenter element in the control template.
        /// </summary>
        private const string PartHeadLinePresenter = "PART_HeadLinePresenter";

        /// <summary>
        ///     Gets or sets the headline item.
        /// </summary>
        public object HeadLineItem
        {
            get { return GetValue(HeadLineItemProperty); }
            set { SetValue(HeadLineItemProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the template of the headline item.
        /// </summary>
        public DataTemplate HeadLineTemplate
        {
            get { return (DataTemplate)GetValue(HeadLineTemplateProperty); }
            set { SetValue(HeadLineTemplateProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the template selector of the headline item.
        /// </summary>
        public DataTemplateSelector HeadLineTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(HeadLineTemplateSelectorProperty); }
            set { SetValue(HeadLineTemplateSelectorProperty, value); }
        }

        private static void Change(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
