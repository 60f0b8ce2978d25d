/*
 * Carries a knitting element and a CreateCAFromSelectionResult through the event aggregator as one
 * message. Both are plain read-write properties with no validation, so either may still be null or
 * default when a receiver reads it.
 */
namespace Lanvemex.Components.Technic
{
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Infrastructure;

    public sealed class CreateCAFromSelectionMessage : IEventAggregatorMessage
    {
        private IKnittingElementData _ca;
        private CreateCAFromSelectionResult _result;

        public IKnittingElementData CA
        {
            get
            {
                return this._ca;
            }
            set
            {
                this._ca = value;
            }
        }

        public CreateCAFromSelectionResult Result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
    }
}
