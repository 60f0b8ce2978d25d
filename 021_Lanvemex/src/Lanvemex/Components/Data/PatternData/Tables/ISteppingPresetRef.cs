/*
 * Holds the step width and height for narrowing and for widening, with CopyTo and a Changed event
 * that names the property.
 */
using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface ISteppingPresetRef : IDataContractRef
    {
        void CopyTo([NotNull] ISteppingPresetRef target);

        int StepWidthNarrowing { get; set; }

        int StepHeightNarrowing { get; set; }

        int StepWidthWidening { get; set; }

        int StepHeightWidening { get; set; }
        event EventHandler<EventArgs<SteppingPresetRefProperties>> Changed;
    }
}
