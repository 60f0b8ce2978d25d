/*
 * Declares the view model behind the color selection with property change notification;
 * SelectedKey is read-only here, while SelectedColor and IsDropDownOpen can be set.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System.ComponentModel;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    public interface IAllColorTypesColorSelectionViewModel : INotifyPropertyChanged
    {
        bool IsDropDownOpen { get; set; }

        ITableItemColor SelectedColor { get; set; }

        Key16 SelectedKey { get; }
    }
}
