/*
 * Message carrying one flag, whether recolor mode is on, which is set after construction through
 * the property.
 */
namespace Lanvemex.Components.Infrastructure
{
    public class RecolorModeChangedMessage : IEventAggregatorMessage
    {
        #region Members

        /// <summary>
        /// Member variable to handle value for 'IsInRecolorMode'.
        /// </summary>
        private bool _isInRecolorMode;

        #endregion Members

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the documentation is displayed in recolor mode.
        /// </summary>
        public bool IsInRecolorMode
        {
            get
            {
                return _isInRecolorMode;
            }
            set
            {
                // Raises no change notification; the flag is a plain field read by subscribers
                // when they handle the message.
                _isInRecolorMode = value;
            }
        }

        #endregion Properties
    }
}
