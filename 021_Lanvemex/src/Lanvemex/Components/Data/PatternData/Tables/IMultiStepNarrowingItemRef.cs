/*
 * Describes one step of a multi-step narrowing: its distance, narrowing look, overlap width, side
 * and index. CopyTo copies it into another step, and Changed names the property that changed.
 */
using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IMultiStepNarrowingItemRef : IDataContractRef
    {
        short Distance { get; set; }

        ShapeNarrowingLook ShapeNarrowingLook { get; set; }

        ShapeOverlapWidthNarrowing ShapeOverlapWidthNarrowing { get; set; }

        MultiStepSide Side { get; set; }
        
        UInt16 Index { get; set; }

        void CopyTo([NotNull] IMultiStepNarrowingItemRef target);
        event EventHandler<EventArgs<MultiStepNarrowingItemRefProperties>> Changed;
    }
}
