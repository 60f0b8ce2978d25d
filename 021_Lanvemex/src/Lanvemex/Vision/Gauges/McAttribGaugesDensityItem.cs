namespace Lanvemex.Vision.Gauges
{
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.Machine;
    using System.Collections.Generic;

    /// <remarks>
    /// This is a class and not a struct, because IDataItemAccepted TSGaugesProperties property needs to be an IEnumerable, so we must be able to cast.
    /// </remarks>
    internal sealed class McAttribGaugesDensityItem : IMcAttribGaugesDensityItem
    {
        #region Construction / Destruction

        /// <summary>
        /// One row of the AGTYPEN table. GaugeId joins it to McAttribGaugesItem.GaugeId.
        /// </summary>
        public McAttribGaugesDensityItem()
        {
        }

        #endregion

        #region IMcAttribGaugesDensityItem

        public int GaugeId { get; set; }

        public string Gauge { get; set; }

        public double NeedleDensity { get; set; }

        /// <summary>
        /// From the SORT column. It sets the list order in McAttribGauges.
        /// </summary>
        public int SortOrderId { get; set; }
        #endregion
    }
}
