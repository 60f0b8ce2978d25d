namespace Lanvemex.Vision.Gauges
{
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.Machine;
    using System.Collections.Generic;

    /// <remarks>
    /// This is a class and not a struct, because IDataItemAccepted TSGaugesProperties property needs to be an IEnumerable, so we must be able to cast.
    /// </remarks>
    internal sealed class McAttribGaugesNeedleHookItem : Lanvemex.Components.Data.PatternData.Machine.IMcAttribGaugesNeedleHookItem
    {
        #region Construction / Destruction

        /// <summary>
        /// One needle-hook gauge. MachineGaugeId links it to McAttribGaugesItem.MachineGaugeId, and
        /// PossibleNeedleHookGaugeIds filters on that link.
        /// </summary>
        public McAttribGaugesNeedleHookItem()
        {
        }

        #endregion

        #region Public properties

        public int NeedleHookGaugeId { get; set; }

        public int MachineGaugeId { get; set; }

        public int GaugeId { get; set; }

        /// <summary>
        /// Kept as the database string and not parsed.
        /// </summary>
        public string StitchLength { get; set; }

        #endregion
    }
}
