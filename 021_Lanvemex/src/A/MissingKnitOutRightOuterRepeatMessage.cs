/*
 * Parameterless message: no row repeat symbol was found for knitting out on the right of the outer
 * group in the knit-in-before-start element.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class MissingKnitOutRightOuterRepeatMessage : EvidenceMessage
	{
		private const string Format = "Kein Reihenwiederholungssymbol für Ausstricken rechts der äusseren Gruppe im Strickelement für Einstricken vor Anfang gefunden.";

		public MissingKnitOutRightOuterRepeatMessage() : base(HUJ.J(243180), (TNJ)CUJ.J(434156), null)
		{
			WNWH.J(this, new object[CUJ.J(434160)]);
			GXWH.J(this, HUJ.J(246993));
			KXWH.J(this, CUJ.J(434164) != 0);
		}
	}
}
