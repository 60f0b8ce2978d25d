using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Class to notify the frontend when yarn elements are selected/yarn is worked with.<br/>
    /// Sent/notified through <see cref="IEventAggregator"/>.
    /// </summary>
    public sealed class WorkingWithYarnChangedMessage : IEventAggregatorMessage
    {
        /// <summary>
        /// Parameterless so the sender can fill it with an object initializer before publishing it.
        /// </summary>
        public WorkingWithYarnChangedMessage()
        {

        }


        /// <summary>
        /// True while yarn elements are selected or yarn is being worked with; false when that
        /// ends.
        /// </summary>
        public bool IsWorkingWithYarn { get; set; }
    }

    /// <summary>
    /// Message to notify the frontend when selected and shown TopLevelData has changed.<br/>
    /// Sent/notified through <see cref="IEventAggregator"/>.
    /// </summary>
    public sealed class TopLevelDataPresenterChangedMessage : IEventAggregatorMessage
    {

        /// <summary>
        /// Parameterless; the sender sets NewTopLevelPresenter before publishing, and receivers
        /// should allow for null if none is set.
        /// </summary>
        public TopLevelDataPresenterChangedMessage()
        {

        }

        /// <summary>
        /// Gets or sets the new selected and shown TopLevelData.
        /// </summary>
        /// <value>The new top level data.</value>
        public ITopLevelDataPresenter NewTopLevelPresenter { get; set; }
    }
}
