using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableItemRefStitchLengthSecond"/> Schicht.   </summary>
    public interface ITableItemStitchLengthSecondViewModel : ITableItemRefParameterBaseViewModel<ITableItemRefStitchLengthSecond, ITableItemNodeStitchLengthSecondViewModel, ITableItemRefNodeStitchLengthSecond>
    {
        /// <summary> Art des Eintrages. </summary>
        TableItemStitchLengthSecondType ItemType { get; set; }

        /// <summary> Index des Eintrages. </summary>
        ushort? NpsIndex { get; set; }
        
        /// <summary> Event, dass die Eigenschaften sich ändern. </summary>
        event EventHandler<EventArgs<TableItemRefStitchLengthSecondProperties>> ItemChanged;
    }
}
