/*
 * Defines sealed EvidenceMessage subclasses for failures of the doubling and cascading checks.
 * Each passes the tag "DoublingMarks" with the NOT_OK code to the base constructor and requests
 * logging. Every constructor leaves Message empty and puts the German text only in UserMessage, so
 * only a consumer that shows the user text sees the reason. Classes tied to marks offer one
 * overload that stores a single stitch id and one that copies a sequence of ids into an array,
 * holding the source only through a weak reference. The three parameterless classes name no
 * stitch.
 */
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Vision.Exceptions
{
	/// <summary>
	/// Rejects overlap widths other than 1 or 2 in doubling marks, recorded against one stitch or
	/// several.
	/// </summary>
	public sealed class UnityDoublingOverlapWidthEM : EvidenceMessage
	{
		private const string S = "Nur Überdeckweite 1 oder 2 in Doublingmarkierungen erlaubt";

		/// <summary>
		/// The parameter is a stitch id, but it lands in TechnicalModuleId, the same field the
		/// pattern checks fill with cell names.
		/// </summary>
		public UnityDoublingOverlapWidthEM(object source, string stitchId)
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			// Message stays empty; the German text goes only to UserMessage.
			Message = string.Empty;
			UserMessage = "Nur Überdeckweite 1 oder 2 in Doublingmarkierungen erlaubt";
			LogRequest = true;

			// Held weakly, so the message does not keep the checked object alive.
			Source = new WeakReference<object>(source);
			TechnicalModuleId = stitchId;
		}

		public UnityDoublingOverlapWidthEM(object source, IEnumerable<string> stitchIds)
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Nur Überdeckweite 1 oder 2 in Doublingmarkierungen erlaubt";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			// Materialised once: an empty sequence yields an empty array, and a null one throws
			// ArgumentNullException from ToArray.
			TechnicalModuleIds = stitchIds.ToArray();
		}
	}

	/// <summary>
	/// Reports shape marks whose directions differ, for one stitch or several.
	/// </summary>
	public sealed class UnityDoublingDifferentDirEM : EvidenceMessage
	{
		private const string S = "Die Richtungen der Formmarkierungen sind unterschiedlich";

		public UnityDoublingDifferentDirEM(object source, string stitchId)
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Die Richtungen der Formmarkierungen sind unterschiedlich";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = stitchId;
		}

		public UnityDoublingDifferentDirEM(object source, IEnumerable<string> stitchIds)
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Die Richtungen der Formmarkierungen sind unterschiedlich";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = stitchIds.ToArray();
		}
	}

	/// <summary>
	/// Its text requires every doubling shape mark to carry the same module; the ids name the marks
	/// involved.
	/// </summary>
	public sealed class UnityDoublingDifferentModuleEM : EvidenceMessage
	{
		private const string S = "Allen Formmarkierungen für Doubling muss das gleiche Module zugewiesen sein";

		public UnityDoublingDifferentModuleEM(object source, string stitchId)
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Allen Formmarkierungen für Doubling muss das gleiche Module zugewiesen sein";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = stitchId;
		}

		public UnityDoublingDifferentModuleEM(object source, IEnumerable<string> stitchIds)
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Allen Formmarkierungen für Doubling muss das gleiche Module zugewiesen sein";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = stitchIds.ToArray();
		}
	}

	/// <summary>
	/// Reports a shape grading that does not match the summed overlap widths of the doubling marks.
	/// </summary>
	public sealed class UnityDoublingInvalidModuleWidthEM : EvidenceMessage
	{
		private const string S = "Die Formstufung passt nicht zur Summe der Überdeckweiten der Doublingmarkierungen";

		public UnityDoublingInvalidModuleWidthEM(object source, string stitchId)
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Die Formstufung passt nicht zur Summe der Überdeckweiten der Doublingmarkierungen";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = stitchId;
		}

		public UnityDoublingInvalidModuleWidthEM(object source, IEnumerable<string> stitchIds)
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Die Formstufung passt nicht zur Summe der Überdeckweiten der Doublingmarkierungen";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = stitchIds.ToArray();
		}
	}

	/// <summary>
	/// Its text says the assigned module has needle actions for extra beds while a machine without
	/// them is in use; it still carries the DoublingMarks tag.
	/// </summary>
	public sealed class UnityCascadingSpareBedNotUsedEM : EvidenceMessage
	{
		private const string S = "Zugewiesenes Modul enthält Nadelaktionen für Zusatzbetten. Es wird eine Maschine ohne Zusatzbetten verwendet";

		public UnityCascadingSpareBedNotUsedEM(object source, string stitchId)
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Zugewiesenes Modul enthält Nadelaktionen für Zusatzbetten. Es wird eine Maschine ohne Zusatzbetten verwendet";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = stitchId;
		}

		public UnityCascadingSpareBedNotUsedEM(object source, IEnumerable<string> stitchIds)
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Zugewiesenes Modul enthält Nadelaktionen für Zusatzbetten. Es wird eine Maschine ohne Zusatzbetten verwendet";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = stitchIds.ToArray();
		}
	}

	/// <summary>
	/// Parameterless: the module lacks a '1x1' variant, so no stitch is attached, and the user text
	/// asks the user to pick the variant and rerun.
	/// </summary>
	public sealed class UnityCascadingOperationModule1NotFound : EvidenceMessage
	{
		/// <summary>
		/// The \n splits the user text into two lines wherever it is shown verbatim.
		/// </summary>
		private const string S = "Das ausgewählte Strickelement für mehrstufiges Mindern enthält keine Variante für die Stricktechnik '1x1'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";

		public UnityCascadingOperationModule1NotFound()
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Das ausgewählte Strickelement für mehrstufiges Mindern enthält keine Variante für die Stricktechnik '1x1'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";
			LogRequest = true;
		}
	}

	/// <summary>
	/// Same as the class above, for the 'all needles' variant.
	/// </summary>
	public sealed class UnityCascadingOperationModule2NotFound : EvidenceMessage
	{
		private const string S = "Das ausgewählte Strickelement für mehrstufiges Mindern enthält keine Variante für die Stricktechnik 'alle Nadeln'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";

		public UnityCascadingOperationModule2NotFound()
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Das ausgewählte Strickelement für mehrstufiges Mindern enthält keine Variante für die Stricktechnik 'alle Nadeln'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";
			LogRequest = true;
		}
	}

	/// <summary>
	/// Reports a module unsuited to multi-step narrowing or widening; it takes no arguments and
	/// names no stitch.
	/// </summary>
	public sealed class UnityCascadingBareClearResourceEM : EvidenceMessage
	{
		private const string S = "Modul ist für mehrstufiges Mindern bzw. Zunehmen nicht geeignet";

		public UnityCascadingBareClearResourceEM()
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Modul ist für mehrstufiges Mindern bzw. Zunehmen nicht geeignet";
			LogRequest = true;
		}
	}

	/// <summary>
	/// Its text requires at least two needles between neighbouring marks; the ids name the marks
	/// that break this rule.
	/// </summary>
	public sealed class UnityDoublingControlInvalidModulePosEM : EvidenceMessage
	{
		private const string S = "Zwischen den einzelnen Markierungen müssen sich mindestens 2 Nadeln befinden";

		public UnityDoublingControlInvalidModulePosEM(object source, string stitchId)
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Zwischen den einzelnen Markierungen müssen sich mindestens 2 Nadeln befinden";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = stitchId;
		}

		public UnityDoublingControlInvalidModulePosEM(object source, IEnumerable<string> stitchIds)
			: base("DoublingMarks", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Zwischen den einzelnen Markierungen müssen sich mindestens 2 Nadeln befinden";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = stitchIds.ToArray();
		}
	}
}
