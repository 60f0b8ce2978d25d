namespace Lanvemex.Vision
{
    /// <summary>
    /// The machine query data that the tandem attributes (McAttribTandem) are given beside the
    /// machine database: the gauge they turn the coupled needle bed width into a needle count with.
    /// The machine's attribute set (QID) is it, and hands its own gauge on.
    /// </summary>
    internal class QueryData
    {
        /// <summary>
        /// Needles per 10 cm of the machine's gauge.
        /// </summary>
        public virtual int GaugePer10cm { get; set; }
    }
}
