/*
 * Parameterless EvidenceMessage with German text saying that no tile was found; no argument slot
 * is written.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class NoTileFoundMessage : EvidenceMessage
	{
		private const string Format = "Keine Kachel gefunden";

		public NoTileFoundMessage() : base(HUJ.J(247249), (HZJ)CUJ.J(434276), null)
		{
			WNWH.J(this, new object[CUJ.J(434280)]);
			GXWH.J(this, HUJ.J(248509));
			KXWH.J(this, CUJ.J(434284) != 0);
		}
	}
}
