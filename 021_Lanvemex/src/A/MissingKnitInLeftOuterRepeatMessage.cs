/*
 * Parameterless message: no row repeat symbol was found for knitting in on the left of the outer
 * group in the knit-in-before-start element.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class MissingKnitInLeftOuterRepeatMessage : EvidenceMessage
	{
		private const string Format = "Kein Reihenwiederholungssymbol für Einstricken links der äusseren Gruppe im Strickelement für Einstricken vor Anfang gefunden.";

		public MissingKnitInLeftOuterRepeatMessage() : base(HUJ.J(243180), (TNJ)CUJ.J(434084), null)
		{
			WNWH.J(this, new object[CUJ.J(434088)]);
			GXWH.J(this, HUJ.J(245469));
			KXWH.J(this, CUJ.J(434092) != 0);
		}
	}
}
