namespace Lanvemex.Components.ViewModelFactory
{
    using System;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Interface for the ViewModel of a <see cref="ITableItemRefNodeStitchLengthSecond"/> item in the node dependency list.
    /// </summary>
    public interface ITableItemNodeStitchLengthSecondViewModel : ITableItemNodeBaseViewModel<ITableItemRefNodeStitchLengthSecond>
    {
        /// <summary>
        /// Handlers receive a TableItemRefNodeStitchLengthSecondProperties value wrapped in the
        /// generic EventArgs.
        /// </summary>
        event EventHandler<EventArgs<TableItemRefNodeStitchLengthSecondProperties>> NodeChanged;

        /// <summary>
        /// Gets or sets the Stitch length second calculated unit value.
        /// </summary>
        /// <value>Calculated unit value as Nullable of double for the assigned gauge.</value>
        double? Value
        {
            // The value is nullable, so null is a state separate from 0.0 and must be handled by
            // every reader.
            get; set;
        }
    }
}
