/*
 * Describes one step of a multi-step widening: its distance, overlap width, side and index. CopyTo
 * copies it across, and Changed reports which property changed.
 */
using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IMultiStepWideningItemRef : IDataContractRef
    {
        short Distance { get; set; }

        ShapeOverlapWidthWidening ShapeOverlapWidthWidening { get; set; }

        MultiStepSide Side { get; set; }

        UInt16 Index { get; set; }

        void CopyTo([NotNull] IMultiStepWideningItemRef target);
        event EventHandler<EventArgs<MultiStepWideningItemRefProperties>> Changed;
    }
}
