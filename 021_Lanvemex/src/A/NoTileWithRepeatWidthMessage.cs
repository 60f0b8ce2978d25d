/*
 * Parameterless EvidenceMessage saying that no tile with the selected repeat width was found; it
 * fills no argument slot.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class NoTileWithRepeatWidthMessage : EvidenceMessage
	{
		private const string Format = "Keine Kachel mit ausgewählter Wiederholungsbreite gefunden";

		public NoTileWithRepeatWidthMessage() : base(HUJ.J(247249), (HZJ)CUJ.J(434240), null)
		{
			WNWH.J(this, new object[CUJ.J(434244)]);
			GXWH.J(this, HUJ.J(248135));
			KXWH.J(this, CUJ.J(434248) != 0);
		}
	}
}
