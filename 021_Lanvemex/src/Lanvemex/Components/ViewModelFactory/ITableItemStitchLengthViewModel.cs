using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableItemRefStitchLength"/> Schicht.   </summary>
    public interface ITableItemStitchLengthViewModel : ITableItemRefParameterBaseViewModel<ITableItemRefStitchLength, ITableItemNodeStitchLengthViewModel, ITableItemRefNodeStitchLength>
    {
        /// <summary> Event, dass die Eigenschaften sich ändern. </summary>
        event EventHandler<EventArgs<TableItemRefStitchLengthProperties>> ItemChanged;
        
        /// <summary> Art des Eintrages. </summary>
        TableItemStitchLengthType ItemType { get; set; }
        
        /// <summary> Index des Eintrages. </summary>
        ushort? NpIndex { get; set; }
    }
}
