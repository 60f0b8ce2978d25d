/*
 * Immutable event-aggregator message announcing that a technic state was removed; the internal
 * constructor limits creation to this assembly, and the state cannot change once the message is
 * built.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
	public sealed class TechnicStateRemovedMessage : Lanvemex.Components.Infrastructure.IEventAggregatorMessage
	{
		private ITechnicStateData technicState;

		public ITechnicStateData TechnicState
		{
			get
			{
				return technicState;
			}
			private set
			{
				technicState = value;
			}
		}

		internal TechnicStateRemovedMessage(ITechnicStateData changedTechnicState)
		{
			this.TechnicState = changedTechnicState;
		}
	}
}
