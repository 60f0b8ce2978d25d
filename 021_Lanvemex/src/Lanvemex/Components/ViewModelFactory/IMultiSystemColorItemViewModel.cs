/*
 * Declares a bindable multi-system color table item with a display name and four Key16 slots.
 */
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IMultiSystemColorItemViewModel : ITableRepositoryItem, IRepositoryItem,
        IRepositoryBindingBase, INotifyPropertyChanged, ITableItemMultiSystemColorRw
    {
        string MultiSystemColorName { get; }

        /// <summary>
        /// The four slots A to D are read-only Key16 values.
        /// </summary>
        Key16 SlotA { get; }
        Key16 SlotB { get; }
        Key16 SlotC { get; }
        Key16 SlotD { get; }
    }
}
