/*
 * Parameterless message: no row repeat symbol was found for knitting in on the right of the inner
 * group in the knit-in-before-start element.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class MissingKnitInRightInnerRepeatMessage : EvidenceMessage
	{
		private const string Format = "Kein Reihenwiederholungssymbol für Einstricken rechts der inneren Gruppe im Strickelement für Einstricken vor Anfang gefunden.";

		public MissingKnitInRightInnerRepeatMessage() : base(HUJ.J(243180), (TNJ)CUJ.J(434120), null)
		{
			WNWH.J(this, new object[CUJ.J(434124)]);
			GXWH.J(this, HUJ.J(246229));
			KXWH.J(this, CUJ.J(434128) != 0);
		}
	}
}
