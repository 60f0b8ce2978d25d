using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IStitchLengthGaugeNpMmValue : IDataContractRef
    {
        void CopyTo([NotNull] IStitchLengthGaugeNpMmValue target);

        /// <summary>
        /// Read only: a value belongs to one gauge.
        /// </summary>
        byte GaugeId { get; }

        /// <summary>
        /// Either value may be null when it is not set for this gauge.
        /// </summary>
        ushort? NpValue { get; set; }

        ushort? MmValue { get; set; }
        event EventHandler<EventArgs<StitchLengthGaugeNpMmValueProperties>> Changed;

        /// <summary>
        /// The count of courses (lines) the gauge value is used for.
        /// </summary>
        ushort GUILineCount { get; set; }
    }
}
