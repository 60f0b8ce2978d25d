/*
 * Declares the bindable view of one step in a multi-step narrowing. It holds index, distance,
 * narrowing look and overlap width over the wrapped IMultiStepNarrowingItemRef, and ItemChanged is
 * typed by MultiStepNarrowingItemRefProperties.
 */
using System;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IMultiStepNarrowingItemRefViewModel : IRepositoryBindingBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Distance is a signed short. MinDistanceValue and MaxDistanceValue expose its bounds
        /// read-only, for example for a bound input control.
        /// </summary>
        short Distance { get; set; }
        short MaxDistanceValue { get; }
        short MinDistanceValue { get; }
        ushort Index { get; set; }
        ShapeNarrowingLook ShapeNarrowingLook { get; set; }
        ShapeOverlapWidthNarrowing ShapeOverlapWidthNarrowing { get; set; }
        IMultiStepNarrowingItemRef DataItem { get; }

        event EventHandler<EventArgs<MultiStepNarrowingItemRefProperties>> ItemChanged;
    }
}
