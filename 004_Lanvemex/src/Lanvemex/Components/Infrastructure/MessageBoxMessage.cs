/*
 * Message carrying a title, a text and an image choice for a message box; all three are freely
 * settable and unchecked.
 */
namespace Lanvemex.Components.Infrastructure
{
    public sealed class MessageBoxMessage : IEventAggregatorMessage
    {
        #region Properties

        public string Title { get; set; }

        public string Text { get; set; }

        public MessageBoxMessageImage Image { get; set; }

        #endregion Properties
    }
}
