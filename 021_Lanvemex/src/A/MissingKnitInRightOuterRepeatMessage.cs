/*
 * Parameterless message: no row repeat symbol was found for knitting in on the right of the outer
 * group in the knit-in-before-start element.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class MissingKnitInRightOuterRepeatMessage : EvidenceMessage
	{
		private const string Format = "Kein Reihenwiederholungssymbol für Einstricken rechts der äusseren Gruppe im Strickelement für Einstricken vor Anfang gefunden.";

		public MissingKnitInRightOuterRepeatMessage() : base(HUJ.J(243180), (TNJ)CUJ.J(434132), null)
		{
			WNWH.J(this, new object[CUJ.J(434136)]);
			GXWH.J(this, HUJ.J(246483));
			KXWH.J(this, CUJ.J(434140) != 0);
		}
	}
}
