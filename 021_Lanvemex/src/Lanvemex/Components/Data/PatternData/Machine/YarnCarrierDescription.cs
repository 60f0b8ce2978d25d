namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// A yarn carrier of the machine as the template manager's yarn carrier table takes it: its
    /// number, the row kind it belongs to, its colour and its type.
    /// </summary>
    public sealed class YarnCarrierDescription
    {
        /// <summary>
        /// Gets or sets the yarn carrier's number.
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Gets or sets the row kind of the yarn carrier table the carrier belongs to.
        /// </summary>
        public McAttributeValueKeys Kind { get; set; }

        /// <summary>
        /// Gets or sets the key of the carrier's colour.
        /// </summary>
        public Key16 ColorRef { get; set; }

        /// <summary>
        /// Gets or sets the carrier's type.
        /// </summary>
        public YcType YcType { get; set; }
    }
}
