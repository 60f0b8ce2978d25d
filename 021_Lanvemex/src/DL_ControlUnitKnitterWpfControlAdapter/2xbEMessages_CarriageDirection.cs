/*
 * Defines three evidence messages raised against the carriage-direction command. Two report that
 * the selected bind-off element lacks a variant for a knitting technique, and one reports that the
 * bind-off width does not fit the module's repeat areas. Each constructor gives the base the
 * command source and its own id, an empty argument list, fixed German text and an uncleared state;
 * only the width message also records a sender and result.
 */
using System.Linq;

namespace DL_ControlUnitKnitterWpfControlAdapter
{
	public sealed class EmptyCarriageConvertKnitRow : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		private const string MessageText = "Das ausgewählte Strickelement für Abketteln enthält keine Variante für die Stricktechnik '1x1'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";

		public EmptyCarriageConvertKnitRow()
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", ControlUnitKnitterWpfAdapterEvidenceMessages.EmptyCarriageConvertKnitRow, null)
		{
			// The text has no placeholders, so an empty argument array is passed.
			this.AddArgumentsObject(new object[0]);
			this.Message = @"Das ausgewählte Strickelement für Abketteln enthält keine Variante für die Stricktechnik '1x1'!
Wählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";
			this.IsCleared = false;
		}
	}

	public sealed class EmptyCarriageConvertPitchRow : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		private const string MessageText = "Das ausgewählte Strickelement für Abketteln enthält keine Variante für die Stricktechnik 'alle Nadeln'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";

		public EmptyCarriageConvertPitchRow()
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", ControlUnitKnitterWpfAdapterEvidenceMessages.EmptyCarriageConvertPitchRow, null)
		{
			this.AddArgumentsObject(new object[0]);
			this.Message = @"Das ausgewählte Strickelement für Abketteln enthält keine Variante für die Stricktechnik 'alle Nadeln'!
Wählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";
			// A new message always starts uncleared, so it stays reported until something clears
			// it.
			this.IsCleared = false;
		}
	}

	/// <summary>
	/// The two constructors differ only in how the result detail is attached: one string or a
	/// sequence.
	/// </summary>
	public sealed class CarriageConvertWidthMustAlignWithModuleWdith : Lanvemex.Components.Infrastructure.EvidenceMessage
	{
		private const string MessageText = "Der Breite des Bereichs für Abketteln passt nicht zu der Breite der Wiederholungsbereiche im Modul";

		public CarriageConvertWidthMustAlignWithModuleWdith(object sender, string result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", ControlUnitKnitterWpfAdapterEvidenceMessages.CarriageConvertWidthMustAlignWithModuleWdith, null)
		{
			this.AddArgumentsObject(new object[0]);
			this.Message = @"Der Breite des Bereichs für Abketteln passt nicht zu der Breite der Wiederholungsbereiche im Modul";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResult(result);
		}

		/// <summary>
		/// The System.Linq ToArray call copies the sequence into an array, and a null sequence
		/// throws ArgumentNullException there.
		/// </summary>
		public CarriageConvertWidthMustAlignWithModuleWdith(object sender, System.Collections.Generic.IEnumerable<string> result)
			: base(@"DL_ControlUnitKnitterWpfControlAdapter.CarriageDirectionExecutorViaCpsCommand", ControlUnitKnitterWpfAdapterEvidenceMessages.CarriageConvertWidthMustAlignWithModuleWdith, null)
		{
			this.AddArgumentsObject(new object[0]);
			this.Message = @"Der Breite des Bereichs für Abketteln passt nicht zu der Breite der Wiederholungsbereiche im Modul";
			this.IsCleared = false;
			this.SetSender(sender);
			this.SetResults(result.ToArray());
		}
	}

}
