using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IConcreteDimensioningData : IDataContractRef
    {
        /// <summary>
        /// Copies every value of this dimension into the target, which must not be null.
        /// </summary>
        void CopyTo([NotNull] IConcreteDimensioningData target);

        double Factor { get; set; }

        Key16 StartGradingPointKey { get; set; }

        Key16 EndGradingPointKey { get; set; }

        double Offset { get; set; }

        bool IsMasterDimension { get; set; }
        event EventHandler<EventArgs<ConcreteDimensioningDataProperties>> Changed;
    }
}
