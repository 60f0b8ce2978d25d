/*
 * Event aggregator message carrying one shape, given to the constructor and readable or
 * replaceable through SingleShape; it holds that reference and nothing more.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.Tables
{
    public class ShapeEditorChangeInfoMessage : IEventAggregatorMessage
    {
        private ISingleShape singleShape;

        public ShapeEditorChangeInfoMessage(ISingleShape singleShape)
        {
            this.SingleShape = singleShape;
        }

        public ISingleShape SingleShape
        {
            get
            {
                return this.singleShape;
            }
            set
            {
                this.singleShape = value;
            }
        }
    }
}
