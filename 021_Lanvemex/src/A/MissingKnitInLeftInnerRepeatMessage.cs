/*
 * Parameterless message: no row repeat symbol was found for knitting in on the left of the inner
 * group in the knit-in-before-start element.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class MissingKnitInLeftInnerRepeatMessage : EvidenceMessage
	{
		private const string Format = "Kein Reihenwiederholungssymbol für Einstricken links der inneren Gruppe im Strickelement für Einstricken vor Anfang gefunden.";

		public MissingKnitInLeftInnerRepeatMessage() : base(HUJ.J(243180), (TNJ)CUJ.J(434072), null)
		{
			WNWH.J(this, new object[CUJ.J(434076)]);
			GXWH.J(this, HUJ.J(245217));
			KXWH.J(this, CUJ.J(434080) != 0);
		}
	}
}
