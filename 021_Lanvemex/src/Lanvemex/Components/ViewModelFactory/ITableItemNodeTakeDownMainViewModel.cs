namespace Lanvemex.Components.ViewModelFactory
{
    using System;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Interface for the ViewModel of a <see cref="ITableItemRefNodeTakeDownMain"/> item in the node dependency list.
    /// </summary>
    public interface ITableItemNodeTakeDownMainViewModel : ITableItemNodeBaseViewModel<ITableItemRefNodeTakeDownMain>
    {
        /// <summary>
        /// Handlers receive a TableItemRefNodeTakeDownMainProperties value. The members below
        /// differ in width: the control and impulse values are bytes (0..255), the needle counts
        /// and TurnBack are ushort (0..65535), and Value, MinValue and MaxValue are doubles. Every
        /// member is nullable, so a minimum can be set while its maximum is null. Nothing in this
        /// interface ties MinNeedles to MaxNeedles or MinValue to MaxValue.
        /// </summary>
        event EventHandler<EventArgs<TableItemRefNodeTakeDownMainProperties>> NodeChanged;

        /// <summary>
        /// Gets or sets the WMN blocking control value.
        /// </summary>
        /// <value>The WMN blocking control value.</value>
        byte? BlockingControl { get; set; }

        /// <summary>
        /// Gets or sets the WMN comb control value.
        /// </summary>
        /// <value>The WMN comb control value.</value>
        byte? CombControl { get; set; }

        /// <summary>
        /// Gets or sets the WMN impulse value.
        /// </summary>
        /// <value>The WMN impulse value.</value>
        byte? Impulse { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of needles.
        /// </summary>
        /// <value>The maximum number of needles.</value>
        ushort? MaxNeedles { get; set; }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        /// <value>The maximum value.</value>
        double? MaxValue { get; set; }

        /// <summary>
        /// Gets or sets the minimum number of needles.
        /// </summary>
        /// <value>The minimum number of needles.</value>
        ushort? MinNeedles { get; set; }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        /// <value>The minimum value.</value>
        double? MinValue { get; set; }

        /// <summary>
        /// Gets or sets the stop motion control value.
        /// </summary>
        /// <value>The stop motion control value.</value>
        byte? StopMotionControl { get; set; }

        /// <summary>
        /// Gets or sets the turn back distance to the edge.
        /// </summary>
        /// <value>The turn back distance to the edge.</value>
        ushort? TurnBack { get; set; }

        /// <summary>
        /// Gets or sets the type of the WMN.
        /// </summary>
        /// <value>The type of the WMN.</value>
        WMNType? Type { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        double? Value { get; set; }
    }
}
