namespace Lanvemex.Components.UI.Tables
{
    using System.Windows.Controls;

    /// <summary>
    /// Template selector of the tables' combo box columns (ComboBoxSelectorResource, ColorParameterResource):
    /// it adds no choice of its own, so an item is shown by the combo box's default template.
    /// </summary>
    public class ComboBoxDataTemplateSelector : DataTemplateSelector
    {
    }
}
