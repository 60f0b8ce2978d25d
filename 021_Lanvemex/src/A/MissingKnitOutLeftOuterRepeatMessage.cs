/*
 * Parameterless message: no row repeat symbol was found for knitting out on the left of the outer
 * group in the knit-in-before-start element.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class MissingKnitOutLeftOuterRepeatMessage : EvidenceMessage
	{
		private const string Format = "Kein Reihenwiederholungssymbol für Ausstricken links der äusseren Gruppe im Strickelement für Einstricken vor Anfang gefunden.";

		public MissingKnitOutLeftOuterRepeatMessage() : base(HUJ.J(243180), (TNJ)CUJ.J(434108), null)
		{
			WNWH.J(this, new object[CUJ.J(434112)]);
			GXWH.J(this, HUJ.J(245975));
			KXWH.J(this, CUJ.J(434116) != 0);
		}
	}
}
