namespace Lanvemex.Components.UI.Tables
{
    using System;

    using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;

    /// <summary>
    /// The FactorColumnColumnPropertyWrapper class.
    /// </summary>
    public class FactorColumnColumnPropertyWrapper : NumberColumnPropertyWrapper
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FactorColumnColumnPropertyWrapper"/> class.
        /// </summary>
        /// <param name="columnIdentification">The column identification.</param>
        public FactorColumnColumnPropertyWrapper(Enum columnIdentification)
            : base(columnIdentification)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is hand knitting factor.
        /// </summary>
        public bool IsHandKnittingFactor { get; set; }
    }
}
