/*
 * Parameterless message: no row repeat symbol was found for knitting out on the left of the inner
 * group in the knit-in-before-start element.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class MissingKnitOutLeftInnerRepeatMessage : EvidenceMessage
	{
		private const string Format = "Kein Reihenwiederholungssymbol für Ausstricken links der inneren Gruppe im Strickelement für Einstricken vor Anfang gefunden.";

		public MissingKnitOutLeftInnerRepeatMessage() : base(HUJ.J(243180), (TNJ)CUJ.J(434096), null)
		{
			WNWH.J(this, new object[CUJ.J(434100)]);
			GXWH.J(this, HUJ.J(245723));
			KXWH.J(this, CUJ.J(434104) != 0);
		}
	}
}
