/*
 * Parameterless EvidenceMessage saying that no tile with the required carriage direction and side
 * was found; it fills no argument slot.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class NoTileWithDirectionAndSideMessage : EvidenceMessage
	{
		private const string Format = "Keine Kachel mit benötigter Schlittenrichtung und Seite gefunden";

		public NoTileWithDirectionAndSideMessage() : base(HUJ.J(247249), (HZJ)CUJ.J(434264), null)
		{
			WNWH.J(this, new object[CUJ.J(434268)]);
			GXWH.J(this, HUJ.J(248379));
			KXWH.J(this, CUJ.J(434272) != 0);
		}
	}
}
