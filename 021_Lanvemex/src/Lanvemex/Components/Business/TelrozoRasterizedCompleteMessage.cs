/*
 * Carries a single ISingleShape through the event aggregator, which announces that rasterising
 * that shape has finished.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Business
{
	public sealed class TelrozoRasterizedCompleteMessage : IEventAggregatorMessage
	{
		private ISingleShape _singleShape;

		public TelrozoRasterizedCompleteMessage(ISingleShape singleShape)
		{
			// Initialisation is delegated to MZZ.J, which receives both the new message and the
			// shape.
			A.MZZ.J(this, singleShape);
		}

		public ISingleShape SingleShape
		{
			get
			{
				return _singleShape;
			}
			internal set
			{
				_singleShape = value;
			}
		}
	}
}
