/*
 * Contract for a carriage-speed table item on the parameter item base, which links the item to its
 * node view models; it adds an item type and a nullable MsecIndex, and implements IComparable.
 */
using System;
using System.ComponentModel;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface ITableItemCarriageSpeedViewModel : ITableItemRefParameterBaseViewModel<Data.PatternData.Tables.ITableItemRefCarriageSpeed, ITableItemNodeCarriageSpeedViewModel, Data.PatternData.Tables.ITableItemRefNodeCarriageSpeed>, INotifyPropertyChanged, IComparable
    {
        event System.EventHandler<System.EventArgs<Data.PatternData.Tables.TableItemRefCarriageSpeedProperties>> ItemChanged;

        Data.PatternData.Tables.TableItemCarriageSpeedType ItemType { get; set; }

        ushort? MsecIndex { get; set; }

    }
}
