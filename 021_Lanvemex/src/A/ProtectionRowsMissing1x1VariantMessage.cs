/*
 * Reports that the knitting element selected for protection rows has no '1x1' technique variant.
 * The German text asks the user to select the variant and rerun technique processing. No argument
 * slot is filled.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	public sealed class ProtectionRowsMissing1x1VariantMessage : EvidenceMessage
	{
		private const string Format = "Das ausgewählte Strickelement für Schutzreihen enthält keine Variante für die Stricktechnik '1x1'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";

		public ProtectionRowsMissing1x1VariantMessage() : base(HUJ.J(249088), (MZJ)CUJ.J(434408), null)
		{
			WNWH.J(this, new object[CUJ.J(434412)]);
			GXWH.J(this, HUJ.J(249095));
			KXWH.J(this, CUJ.J(434416) != 0);
		}
	}
}
