/*
 * Parameterless EvidenceMessage reporting that the knitting element for kicking the yarn carrier
 * was not found; its argument array is allocated, but no slot is written.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class KickYarnCarrierElementNotFoundMessage : EvidenceMessage
	{
		private const string Format = "Strickelement für Fadenführer kicken nicht gefunden!";

		public KickYarnCarrierElementNotFoundMessage() : base(HUJ.J(247249), (HZJ)CUJ.J(434288), null)
		{
			WNWH.J(this, new object[CUJ.J(434292)]);
			GXWH.J(this, HUJ.J(248552));
			KXWH.J(this, CUJ.J(434296) != 0);
		}
	}
}
