/*
 * Reports that the knitting element selected for protection rows has no 'all needles' technique
 * variant. The German text asks the user to select the variant and rerun technique processing. No
 * argument slot is filled.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class ProtectionRowsMissingAllNeedlesVariantMessage : EvidenceMessage
	{
		private const string Format = "Das ausgewählte Strickelement für Schutzreihen enthält keine Variante für die Stricktechnik 'alle Nadeln'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";

		public ProtectionRowsMissingAllNeedlesVariantMessage() : base(HUJ.J(249088), (MZJ)CUJ.J(434420), null)
		{
			WNWH.J(this, new object[CUJ.J(434424)]);
			GXWH.J(this, HUJ.J(249463));
			KXWH.J(this, CUJ.J(434428) != 0);
		}
	}
}
