/*
 * Carries a knitting element and a CreateKAResult through the event aggregator as one message.
 * Both are plain read-write properties with no validation, so either may be null or default when
 * read.
 */
namespace Lanvemex.Components.Technic
{
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Infrastructure;

    public sealed class CreateKAMessage : IEventAggregatorMessage
    {
        private IKnittingElementData _ka;
        private CreateKAResult _result;

        public IKnittingElementData KA
        {
            get
            {
                return this._ka;
            }
            set
            {
                this._ka = value;
            }
        }

        public CreateKAResult Result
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
