/*
 * Parameterless EvidenceMessage saying that no tile with the selected processing order was found;
 * it fills no argument slot.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class NoTileWithProcessingOrderMessage : EvidenceMessage
	{
		private const string Format = "Keine Kachel mit ausgewählter Verarbeitungsreihenfolge gefunden";

		public NoTileWithProcessingOrderMessage() : base(HUJ.J(247249), (HZJ)CUJ.J(434252), null)
		{
			WNWH.J(this, new object[CUJ.J(434256)]);
			GXWH.J(this, HUJ.J(248252));
			KXWH.J(this, CUJ.J(434260) != 0);
		}
	}
}
