/*
 * Declares the bindable view of one step in a multi-step widening: index, distance, overlap width
 * and the wrapped IMultiStepWideningItemRef, with a typed ItemChanged event.
 */
using System;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IMultiStepWideningItemRefViewModel : IRepositoryBindingBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Signed distance with its bounds exposed read-only by the two properties below.
        /// </summary>
        short Distance { get; set; }
        short MaxDistanceValue { get; }
        short MinDistanceValue { get; }
        ushort Index { get; set; }
        ShapeOverlapWidthWidening ShapeOverlapWidthWidening { get; set; }
        IMultiStepWideningItemRef DataItem { get; }

        event EventHandler<EventArgs<MultiStepWideningItemRefProperties>> ItemChanged;
    }
}
