/*
 * Defines error-message types, all derived from EvidenceMessage, that report rule violations found
 * while checking a knitting pattern's rows, tiles, connection symbols and bind-off areas. Every
 * class passes the format "Vision_{0}_{1}", an ErrorEvidence type and null to the base
 * constructor. It then fills its state through accessor Set calls in a fixed order: a one-slot
 * argument array, a per-class id string, a flag set to true and, in all but one class, a weakly
 * held sender. The key-taking constructor finally records a key, while the argument-taking
 * constructor snapshots its strings as text arguments instead. The classes hold no logic of their
 * own and differ only in id, default text and evidence type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Infrastructure;
namespace A
{
	/// <summary>
	/// Reports a pattern row that contains more than one design row, as its German default text
	/// says. Like every class here it is sealed and keeps its state only through the base class and
	/// the accessors.
	/// </summary>
	public sealed class MultipleDesignRowsInPatternRowMessage : EvidenceMessage
	{
		private const string DefaultText = "Mehr als 1 Designreihe in Musterreihe gefunden!";
		/// <summary>
		/// Key-based constructor: the base receives the format string, ErrorEvidence from
		/// VisionEvidenceType and null, and the body then runs five Set calls in a fixed order.
		/// </summary>
		public MultipleDesignRowsInPatternRowMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			// A new object[1] is a one-element array whose single slot is null, so the argument
			// list starts with room for exactly one value and nothing in it.
			ArgumentsAccessor.Set(this, new object[1]);
			// The id string is the same in both constructors of this class and differs from every
			// other class in this file, so it names the message type rather than the single
			// instance.
			IdAccessor.Set(this, "be6c2f2f-9600-4f25-b487-e9daea6243c0");
			// 1 != 0 is the constant true, so the flag is set on every instance.
			FlagAccessor.Set(this, 1 != 0);
			// Wrapping the sender in a WeakReference means this message does not by itself keep
			// the sender from being garbage-collected, so a target retrieved from it later may no
			// longer exist.
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			// Only this overload sets the key; the text arguments are left as the base constructor
			// leaves them.
			KeyAccessor.Set(this, key);
		}
		/// <summary>
		/// Argument-based overload: same base call and the same first four Set calls, but it stores
		/// text arguments in place of a key.
		/// </summary>
		public MultipleDesignRowsInPatternRowMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "be6c2f2f-9600-4f25-b487-e9daea6243c0");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			// ToArray copies the sequence into a new array, so later changes to the caller's
			// collection do not reach the message; a null sequence makes ToArray throw
			// ArgumentNullException after the other four Set calls have run, and construction
			// fails.
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports design symbols found inside a technique row; its two constructors follow the same
	/// sequence as above and differ from it only in the id string.
	/// </summary>
	public sealed class DesignSymbolsInTechniqueRowMessage : EvidenceMessage
	{
		private const string DefaultText = "Designsymbole in Technikreihe gefunden!";
		public DesignSymbolsInTechniqueRowMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "f5fb7666-f8f2-4430-8156-d71ceb946fc9");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		/// <summary>
		/// The sender is wrapped by both overloads alike, so only the fifth Set call tells the two
		/// constructors apart.
		/// </summary>
		public DesignSymbolsInTechniqueRowMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "f5fb7666-f8f2-4430-8156-d71ceb946fc9");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			// Example: passing a List<string> with two entries stores a two-element string array
			// here; adding a third entry to the list afterwards leaves the stored array at two.
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports needle actions that carry a yarn color, classed as vision error evidence like the
	/// classes before it.
	/// </summary>
	public sealed class NeedleActionsWithYarnColorMessage : EvidenceMessage
	{
		private const string DefaultText = "Nadelaktionen mit Garnfarbe gefunden!";
		public NeedleActionsWithYarnColorMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "c80dd1ff-d9ae-42b7-807b-0820ca26fc80");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			// A null key is passed on unchanged; this constructor does no validation of its own.
			KeyAccessor.Set(this, key);
		}
		/// <summary>
		/// Because ToArray runs last, a failure while enumerating arguments surfaces only after id,
		/// flag and sender have been set, and the constructor then throws without returning an
		/// instance.
		/// </summary>
		public NeedleActionsWithYarnColorMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "c80dd1ff-d9ae-42b7-807b-0820ca26fc80");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a pattern row in which no technique row was found.
	/// </summary>
	public sealed class NoTechniqueRowInPatternRowMessage : EvidenceMessage
	{
		private const string DefaultText = "Keine Technikreihe in Musterreihe gefunden!";
		public NoTechniqueRowInPatternRowMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "bf60458e-eb6e-4104-8136-93eaebd8e82f");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		/// <summary>
		/// Unlike the key overload, this one enumerates arguments, so callers must pass a sequence
		/// even when they have nothing to say; an empty sequence yields an empty text-argument
		/// array.
		/// </summary>
		public NoTechniqueRowInPatternRowMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "bf60458e-eb6e-4104-8136-93eaebd8e82f");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a connection sequence that lacks its second connection symbol with the same
	/// background color; per its text, each such sequence must consist of two connection symbols.
	/// </summary>
	public sealed class MissingSecondConnectionSymbolMessage : EvidenceMessage
	{
		private const string DefaultText = "Jede Anschlusssequenz muss aus 2 Anschlusssymbolen bestehen. Es fehlt das zweite Anschlusssymbol mit derselben Hintergrundfarbe!";
		public MissingSecondConnectionSymbolMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "59e71ab5-8b79-4654-863c-fa036c785e12");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public MissingSecondConnectionSymbolMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "59e71ab5-8b79-4654-863c-fa036c785e12");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a background color that is used again by another sequence, where each sequence must
	/// have its own.
	/// </summary>
	public sealed class BackgroundColorAlreadyUsedMessage : EvidenceMessage
	{
		private const string DefaultText = "Jede Sequenz muss eine andere Hintergrundfarbe enthalten. Diese Farbe wurde bereits verwendet!";
		public BackgroundColorAlreadyUsedMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			// Apart from the id, every Set call here matches the sibling classes, so a change to
			// this sequence normally has to be made in all of them to keep the messages
			// consistent.
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "b5f587cf-baf0-43a3-9adb-7834c08290cc");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public BackgroundColorAlreadyUsedMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "b5f587cf-baf0-43a3-9adb-7834c08290cc");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a connection symbol placed in a design row.
	/// </summary>
	public sealed class ConnectionSymbolInDesignRowMessage : EvidenceMessage
	{
		private const string DefaultText = "Symbol ´Verbindung´ in Designreihe gefunden!";
		public ConnectionSymbolInDesignRowMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "0fae57d0-1c83-45f3-9c2d-cc02e2b6ef37");
			FlagAccessor.Set(this, 1 != 0);
			// The weak reference is created per message, so two messages from one sender hold
			// separate WeakReference objects pointing at it.
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public ConnectionSymbolInDesignRowMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "0fae57d0-1c83-45f3-9c2d-cc02e2b6ef37");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a connection symbol that is not positioned beside a knitting needle action.
	/// </summary>
	public sealed class ConnectionSymbolNotBesideKnittingActionMessage : EvidenceMessage
	{
		private const string DefaultText = "Symbol ´Verbindung´ muss neben einer strickenden Nadelaktion positioniert sein!";
		public ConnectionSymbolNotBesideKnittingActionMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "ceb03908-e25f-4fee-8ff7-8e4d407bec41");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public ConnectionSymbolNotBesideKnittingActionMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "ceb03908-e25f-4fee-8ff7-8e4d407bec41");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a connection symbol that is not positioned at the outer edge.
	/// </summary>
	public sealed class ConnectionSymbolNotAtOuterEdgeMessage : EvidenceMessage
	{
		private const string DefaultText = "Symbol ´Verbindung´ muss am Außenrand positioniert sein!";
		public ConnectionSymbolNotAtOuterEdgeMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "75aa8fb8-b466-49f9-8fe2-9bf416973e51");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public ConnectionSymbolNotAtOuterEdgeMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "75aa8fb8-b466-49f9-8fe2-9bf416973e51");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a connection sequence that lacks a carriage direction for its knitting rows.
	/// </summary>
	public sealed class MissingCarriageDirectionMessage : EvidenceMessage
	{
		private const string DefaultText = "Anschlusssequenz benötigt für alle strickenden Reihen eine Schlittenrichtung!";
		public MissingCarriageDirectionMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "289cd34a-f27b-4259-954b-85d8e31880d7");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public MissingCarriageDirectionMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "289cd34a-f27b-4259-954b-85d8e31880d7");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a carriage direction that does not match the connection sequence.
	/// </summary>
	public sealed class CarriageDirectionMismatchMessage : EvidenceMessage
	{
		private const string DefaultText = "Schlittenrichtung stimmt nicht mit der Anschlusssequenz überein!";
		public CarriageDirectionMismatchMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "cce2e7c8-91e3-4f3a-9b73-086f9bd66fc5");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public CarriageDirectionMismatchMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "cce2e7c8-91e3-4f3a-9b73-086f9bd66fc5");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a bind-off row that is too narrow; it still uses VisionEvidenceType, unlike the
	/// binding-off classes at the end of the file.
	/// </summary>
	public sealed class BindOffRowTooNarrowMessage : EvidenceMessage
	{
		private const string DefaultText = "Ausstrickende Reihe ist zu schmal!";
		public BindOffRowTooNarrowMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "be24e182-565f-4c75-9516-57976e98fe6d");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			// Passing the same key to two different classes still yields messages with different
			// ids, since the id comes from the class and not from the key.
			KeyAccessor.Set(this, key);
		}
		public BindOffRowTooNarrowMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "be24e182-565f-4c75-9516-57976e98fe6d");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports bind-off connection symbols given in the wrong order.
	/// </summary>
	public sealed class WrongBindOffConnectionOrderMessage : EvidenceMessage
	{
		private const string DefaultText = "Falsche Reihenfolge der ausstrickenden Verbindungs-Symbole!";
		public WrongBindOffConnectionOrderMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "73d5d938-8501-4b78-9c06-30bda096c075");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public WrongBindOffConnectionOrderMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "73d5d938-8501-4b78-9c06-30bda096c075");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports connection symbols pointing in the wrong direction.
	/// </summary>
	public sealed class WrongConnectionSymbolDirectionMessage : EvidenceMessage
	{
		private const string DefaultText = "Falsche Richtung der Verbindungs-Symbole!";
		public WrongConnectionSymbolDirectionMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "fcbba6d2-ed76-4cfb-92fa-483abca863e8");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public WrongConnectionSymbolDirectionMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "fcbba6d2-ed76-4cfb-92fa-483abca863e8");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports connection sequences nested in a way that is not permitted.
	/// </summary>
	public sealed class InvalidConnectionSequenceNestingMessage : EvidenceMessage
	{
		private const string DefaultText = "Unzulässige Verschachtelung von Anschlusssequenzen!";
		public InvalidConnectionSequenceNestingMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "7660708c-293b-4df1-848a-b4e7d7d6e08b");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public InvalidConnectionSequenceNestingMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "7660708c-293b-4df1-848a-b4e7d7d6e08b");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a symbol in a search row other than the one its text allows, an increase by one
	/// needle.
	/// </summary>
	public sealed class InvalidSymbolInSearchRowMessage : EvidenceMessage
	{
		private const string DefaultText = "Unzulässiges Symbol in Suchreihe. Es ist nur 'Zunahme um 1 Nadel' zulässig!";
		public InvalidSymbolInSearchRowMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			// The id is a fixed literal, not generated per instance, so every message of this type
			// carries the same id whichever constructor built it.
			IdAccessor.Set(this, "17e5d92d-0b0d-4e36-b0cf-58cf9ffb6e20");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public InvalidSymbolInSearchRowMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "17e5d92d-0b0d-4e36-b0cf-58cf9ffb6e20");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a tile that has no design row in the control column.
	/// </summary>
	public sealed class TileWithoutDesignRowMessage : EvidenceMessage
	{
		private const string DefaultText = "Kachel ohne Designreihe in der Steuerspalte gefunden!";
		public TileWithoutDesignRowMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "537f5113-546e-4f63-bcc1-433178d8b811");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public TileWithoutDesignRowMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "537f5113-546e-4f63-bcc1-433178d8b811");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a tile whose attributes give no face side.
	/// </summary>
	public sealed class TileWithoutFaceSideMessage : EvidenceMessage
	{
		private const string DefaultText = "Kachel ohne Angabe der Bildseite in den Attributen gefunden!";
		public TileWithoutFaceSideMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "eccfb25a-8aa5-48b6-8c18-5fb85eae2cf4");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public TileWithoutFaceSideMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "eccfb25a-8aa5-48b6-8c18-5fb85eae2cf4");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a tile that has no attribute row at all.
	/// </summary>
	public sealed class TileWithoutAttributeRowMessage : EvidenceMessage
	{
		private const string DefaultText = "Kachel ohne Attributreihe gefunden!";
		public TileWithoutAttributeRowMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "74bf76bc-4434-4fbd-a208-1c2db5ad84ac");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public TileWithoutAttributeRowMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "74bf76bc-4434-4fbd-a208-1c2db5ad84ac");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports an invalid symbol in an alternative excess width row; its default text is in
	/// English, while the texts before it are in German.
	/// </summary>
	public sealed class InvalidSymbolInAlternativeExcessWidthRowMessage : EvidenceMessage
	{
		private const string DefaultText = "Invalid symbol found in alternative excess width row!";
		public InvalidSymbolInAlternativeExcessWidthRowMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "7c4d8775-3e8e-4d64-9ac6-aff7b6a20d0c");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public InvalidSymbolInAlternativeExcessWidthRowMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "7c4d8775-3e8e-4d64-9ac6-aff7b6a20d0c");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports jacquard used outside the search row, the only row its text allows it in.
	/// </summary>
	public sealed class JacquardOutsideSearchRowMessage : EvidenceMessage
	{
		private const string DefaultText = "Jacquard only allowed in search row!";
		public JacquardOutsideSearchRowMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "1fb0dc77-3564-4fe3-ba97-33c46cb828e2");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public JacquardOutsideSearchRowMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "1fb0dc77-3564-4fe3-ba97-33c46cb828e2");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a row that holds both a transfer instruction and a knitting instruction.
	/// </summary>
	public sealed class TransferAndKnitInSameRowMessage : EvidenceMessage
	{
		private const string DefaultText = "Umhängevorgabe und Strickvorgabe in einer Reihe gefunden!";
		public TransferAndKnitInSameRowMessage(object sender, string key)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "e032109e-1907-46cd-9c69-b95f4a960cd2");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public TransferAndKnitInSameRowMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", VisionEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "e032109e-1907-46cd-9c69-b95f4a960cd2");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports that no knitting element is available for binding off; it is the only class here
	/// with a single, parameterless constructor.
	/// </summary>
	public sealed class NoKnittingElementForBindOffMessage : EvidenceMessage
	{
		private const string DefaultText = "There is no knitting element for binding off";
		/// <summary>
		/// With no parameters, no sender is wrapped and neither key nor text arguments are set, so
		/// the body gives this message only its argument slot, id and flag.
		/// </summary>
		public NoKnittingElementForBindOffMessage()
			: base("Vision_{0}_{1}", BindingOffEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "961c2629-00c5-4234-9723-32d8106f2c23");
			FlagAccessor.Set(this, 1 != 0);
		}
	}
	/// <summary>
	/// Reports a binding-off area that is too thin, in the binding-off group of messages.
	/// </summary>
	public sealed class BindOffAreaTooThinMessage : EvidenceMessage
	{
		private const string DefaultText = "The area for binding off is to thin";
		public BindOffAreaTooThinMessage(object sender, string key)
			: base("Vision_{0}_{1}", BindingOffEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "be5840f9-091b-4b6f-afe4-a13ddd653c82");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public BindOffAreaTooThinMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", BindingOffEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "be5840f9-091b-4b6f-afe4-a13ddd653c82");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			// Same snapshot rule as the vision messages: the sequence is copied once here, and a
			// null sequence throws before the text arguments are stored.
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports that no knitting element exists for the required direction.
	/// </summary>
	public sealed class NoKnittingElementForDirectionMessage : EvidenceMessage
	{
		private const string DefaultText = "There is no knitting element for required direction";
		public NoKnittingElementForDirectionMessage(object sender, string key)
			: base("Vision_{0}_{1}", BindingOffEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "067176ce-5bff-461e-aa1f-e69ee447d663");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public NoKnittingElementForDirectionMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", BindingOffEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "067176ce-5bff-461e-aa1f-e69ee447d663");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a binding-off at a border that cannot be applied because the direction is wrong.
	/// </summary>
	public sealed class BindOffWrongBorderDirectionMessage : EvidenceMessage
	{
		private const string DefaultText = "Binding off cannot be applied at border because direction is wrong";
		public BindOffWrongBorderDirectionMessage(object sender, string key)
			: base("Vision_{0}_{1}", BindingOffEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "a5273bab-d544-4b39-9b53-9d05a2df252a");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public BindOffWrongBorderDirectionMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", BindingOffEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "a5273bab-d544-4b39-9b53-9d05a2df252a");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
	/// <summary>
	/// Reports a binding-off that lies under shape stepping.
	/// </summary>
	public sealed class BindOffUnderShapeSteppingMessage : EvidenceMessage
	{
		private const string DefaultText = "Binding off is under shape stepping";
		public BindOffUnderShapeSteppingMessage(object sender, string key)
			: base("Vision_{0}_{1}", BindingOffEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "f707faf5-6cce-44cf-b5ac-903238141fea");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			KeyAccessor.Set(this, key);
		}
		public BindOffUnderShapeSteppingMessage(object sender, IEnumerable<string> arguments)
			: base("Vision_{0}_{1}", BindingOffEvidenceType.ErrorEvidence, null)
		{
			ArgumentsAccessor.Set(this, new object[1]);
			IdAccessor.Set(this, "f707faf5-6cce-44cf-b5ac-903238141fea");
			FlagAccessor.Set(this, 1 != 0);
			SenderAccessor.Set(this, new WeakReference<object>(sender));
			// As in every argument overload here, the copied array belongs to this instance alone,
			// and the id above is the one the key overload sets as well.
			TextArgumentsAccessor.Set(this, arguments.ToArray());
		}
	}
}
