/*
 * Message type that carries no data, so only its type distinguishes it as an event aggregator
 * message.
 */
namespace Lanvemex.Components.UI
{
	using Lanvemex.Components.Infrastructure;

	public sealed class PrintingUpdateMessage : IEventAggregatorMessage
	{
		#region Constructors (1) 

		public PrintingUpdateMessage()
		{
		}

		#endregion Constructors 
	}
}
