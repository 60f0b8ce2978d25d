namespace Lanvemex.Components.ViewModelFactory
{
    using System;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Interface for the ViewModel of a <see cref="ITableItemRefNodeYpi"/> item in the node dependency list.
    /// </summary>
    public interface ITableItemNodeYpiViewModel : ITableItemNodeBaseViewModel<ITableItemRefNodeYpi>
    {
        /// <summary>
        /// Handlers receive a TableItemRefNodeYpiProperties value. The four members below are
        /// independent nullable doubles, so one side can hold a number while the other is null.
        /// </summary>
        event EventHandler<EventArgs<TableItemRefNodeYpiProperties>> NodeChanged;

        /// <summary>
        /// Gets or sets the engaging width left.
        /// </summary>
        /// <value>The engaging width left.</value>
        double? EngagingWidthLeft { get; set; }

        /// <summary>
        /// Gets or sets the engaging width right.
        /// </summary>
        /// <value>The engaging width right.</value>
        double? EngagingWidthRight { get; set; }

        /// <summary>
        /// Gets or sets the height offset to left.
        /// </summary>
        /// <value>The height offset to left.</value>
        double? HeightOffsetToLeft { get; set; }

        /// <summary>
        /// Gets or sets the height offset to right.
        /// </summary>
        /// <value>The height offset to right.</value>
        double? HeightOffsetToRight { get; set; }
    }
}
