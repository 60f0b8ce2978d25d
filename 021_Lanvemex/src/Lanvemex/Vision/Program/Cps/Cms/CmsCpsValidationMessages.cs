/*
 * Defines one sealed EvidenceMessage subclass per CPS validation rule, each bound to a fixed
 * CmsCpsValidationMessageType and the shared StaticEvidence key. Every class offers the same pair
 * of constructors. One stores a single instruction string as DeveloperSuppliedText, and the other
 * copies a sequence of strings into Arguments; neither sets the other's field. Both overloads
 * record the row number, a display title and IsMessageInMonitor = true, and pass their identifying
 * values to ToPropertyList. They keep the originating object only through a weak reference, and
 * the classes share no state with one another.
 */
namespace Lanvemex.Vision.Program.Cps.Cms
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanvemex.Components.Infrastructure;

	#region Evidence Messages

	/// <summary>
	/// Evidence that a system independent yarn carrier run has no yarn carrier defined. The base
	/// call passes StaticEvidence, YarnCarrierNotDefinedYarnCarrierRun as the type and null as the
	/// third argument, and the type is what separates it from the next class, which has the same
	/// title.
	/// </summary>
	public sealed class YarnCarrierNotDefinedEvidenceMessage : EvidenceMessage
	{
		private const string _messagePattern = "No yarn carrier defined for system independent yarn carrier run!";

		/// <summary>
		/// The row the evidence refers to, stored exactly as passed. The constructors do no range
		/// check, so zero or negative row numbers are kept, and the private setter means only these
		/// constructors assign it.
		/// </summary>
		public int RowNumber { get; private set; }

		/// <summary>
		/// Overload for a single free-text instruction: it goes into DeveloperSuppliedText, and
		/// Arguments keeps whatever the base class gives it.
		/// </summary>
		public YarnCarrierNotDefinedEvidenceMessage(int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.YarnCarrierNotDefinedYarnCarrierRun, null)
		{
			// ToPropertyList receives the raw constructor parameter rather than the RowNumber
			// property assigned on the next line.
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "System independent yarn run";
			IsMessageInMonitor = true;
			// Wrapping the source in WeakReference<object> keeps this message from holding the
			// source object alive. A reader must call TryGetTarget and handle the case where the
			// object has already been collected.
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		/// <summary>
		/// Overload for a list of argument strings; DeveloperSuppliedText is not set here.
		/// </summary>
		public YarnCarrierNotDefinedEvidenceMessage(int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.YarnCarrierNotDefinedYarnCarrierRun, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "System independent yarn run";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			// ToArray enumerates the sequence once, at construction, so a lazy query runs here and
			// later changes to the caller's list do not reach Arguments. A null sequence makes
			// ToArray throw ArgumentNullException, which aborts the constructor.
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Evidence that a system independent yarn carrier run has more than one float. It shares the
	/// "System independent yarn run" title with the previous class and is told apart by
	/// OnlyOneFloatBySystemIndependentYarnCarrierRun.
	/// </summary>
	public sealed class MultiYarnCarrierRunEvidenceMessage : EvidenceMessage
	{
		private const string _messagePattern = "Too many floats in system independent yarn carrier run!";

		public int RowNumber { get; private set; }

		public MultiYarnCarrierRunEvidenceMessage(int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.OnlyOneFloatBySystemIndependentYarnCarrierRun, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "System independent yarn run";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public MultiYarnCarrierRunEvidenceMessage(int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.OnlyOneFloatBySystemIndependentYarnCarrierRun, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "System independent yarn run";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Evidence that the yarn carrier cannot be clamped because of rear bed racking, typed
	/// YarnCarrierCanNotBeClampedBecauseOfBedRackingRearBed. Its title "Bed racking" also appears
	/// on RowWithoutClampsES_Dropped_EvidenceMessage, so grouping by title merges the two while the
	/// message type keeps them apart.
	/// </summary>
	public sealed class RowWithoutClampsES_Floats_EvidenceMessage : EvidenceMessage
	{
		private const string _messagePattern = "Yarn carrier can not be clamped due to racking of rear needle bed!";

		public int RowNumber { get; private set; }

		public RowWithoutClampsES_Floats_EvidenceMessage(int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.YarnCarrierCanNotBeClampedBecauseOfBedRackingRearBed, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Bed racking";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public RowWithoutClampsES_Floats_EvidenceMessage(int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.YarnCarrierCanNotBeClampedBecauseOfBedRackingRearBed, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Bed racking";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Evidence for a row whose carriage direction does not allow the yarn carrier to be clamped.
	/// It is built like its siblings and differs only in the RowWithoutClampsInRespectiveDirection
	/// type and the "Missing clamps" title.
	/// </summary>
	public sealed class RowWithoutClampsInRespectiveDirectionEvidenceMessage : EvidenceMessage
	{
		private const string _messagePattern = "Yarn carrier cannot be clamped with this carriage direction!";

		public int RowNumber { get; private set; }

		public RowWithoutClampsInRespectiveDirectionEvidenceMessage(int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.RowWithoutClampsInRespectiveDirection, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Missing clamps";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public RowWithoutClampsInRespectiveDirectionEvidenceMessage(int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.RowWithoutClampsInRespectiveDirection, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Missing clamps";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Evidence for clamping at an invalid height, typed ClampsWithInvalidHeight. Its pattern has
	/// no placeholder, and only the row number is passed to ToPropertyList.
	/// </summary>
	public sealed class ClampsWithInvalidHeightEvidenceMessage : EvidenceMessage
	{
		private const string _messagePattern = "Invalid clamping!";

		public int RowNumber { get; private set; }

		public ClampsWithInvalidHeightEvidenceMessage(int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.ClampsWithInvalidHeight, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Clamping";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public ClampsWithInvalidHeightEvidenceMessage(int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.ClampsWithInvalidHeight, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Clamping";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Counterpart of the racking message above, for taking the carrier out of the clamp. Only the
	/// message type YarnCarrierCanNotBeTakenFromTheClampBecauseOfBedRackingRearBed differs; the
	/// title and every other assignment are the same.
	/// </summary>
	public sealed class RowWithoutClampsES_Dropped_EvidenceMessage : EvidenceMessage
	{
		private const string _messagePattern = "Yarn carrier can not be taken from the clamp due to racking of rear needle bed!";

		public int RowNumber { get; private set; }

		public RowWithoutClampsES_Dropped_EvidenceMessage(int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.YarnCarrierCanNotBeTakenFromTheClampBecauseOfBedRackingRearBed, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Bed racking";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public RowWithoutClampsES_Dropped_EvidenceMessage(int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.YarnCarrierCanNotBeTakenFromTheClampBecauseOfBedRackingRearBed, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Bed racking";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Evidence that a yarn carrier is clamped again where repeated clamping is not allowed, typed
	/// YarnCarrierCanNotBeClampedRepeatedly.
	/// </summary>
	public sealed class ClampingRepeatedEvidenceMessage : EvidenceMessage
	{
		/// <summary>
		/// The single placeholder {0} lines up with the one value, rowNumber, that both
		/// constructors pass to ToPropertyList.
		/// </summary>
		private const string _messagePattern = "Yarn carrier can not be clamped repeatedly! Row {0}";

		public int RowNumber { get; private set; }

		public ClampingRepeatedEvidenceMessage(int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.YarnCarrierCanNotBeClampedRepeatedly, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Repeated clamping";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public ClampingRepeatedEvidenceMessage(int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.YarnCarrierCanNotBeClampedRepeatedly, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Repeated clamping";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Evidence for a knitting system the machine lacks. It shares the "Missing knitting system"
	/// title with three later classes, so among the values set here, the KnittingSystemNotAvailable
	/// type is what identifies it.
	/// </summary>
	public sealed class KnittingSystemNotAvailableEvidenceMessage : EvidenceMessage
	{
		private const string _messagePattern = "Knitting system not available on this machine! Knitting system";
		public int RowNumber { get; private set; }

		public KnittingSystemNotAvailableEvidenceMessage(int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.KnittingSystemNotAvailable, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Missing knitting system";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public KnittingSystemNotAvailableEvidenceMessage(int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.KnittingSystemNotAvailable, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Missing knitting system";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Evidence that a double bow yarn carrier is given invalid clamping points. It follows the
	/// same construction as the EvidenceMessage-suffixed classes, with type
	/// InvalidClampingPointsForDoubleBowYarnFeeder and the "Invalid clamping points" title.
	/// </summary>
	public sealed class InvalidClampingPointsForDoubleBowYarnFeeder : EvidenceMessage
	{
		private const string _messagePattern = "Double bow yarn carrier cannot be clamped by 16/16 clamping points!";

		public int RowNumber { get; private set; }

		public InvalidClampingPointsForDoubleBowYarnFeeder(int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.InvalidClampingPointsForDoubleBowYarnFeeder, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Invalid clamping points";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public InvalidClampingPointsForDoubleBowYarnFeeder(int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.InvalidClampingPointsForDoubleBowYarnFeeder, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Invalid clamping points";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Evidence that a row lacks a carriage direction instruction, typed CarriageDirectionRequired
	/// and titled "Missing carriage direction".
	/// </summary>
	public sealed class CarriageDirectionRequiredEvidenceMessage : EvidenceMessage
	{
		private const string _messagePattern = "Missing carriage direction instruction!";
		public int RowNumber { get; private set; }

		public CarriageDirectionRequiredEvidenceMessage(int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.CarriageDirectionRequired, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Missing carriage direction";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public CarriageDirectionRequiredEvidenceMessage(int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.CarriageDirectionRequired, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Missing carriage direction";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Adds a YarnCarrier property next to RowNumber. The carrier name comes before the row number
	/// in both signatures, so swapping the string and int arguments at a call site fails to compile
	/// instead of storing the values in the wrong fields.
	/// </summary>
	public sealed class DifferentKnittingFeederHasSameDirectionInRowEvidenceMessage : EvidenceMessage
	{
		/// <summary>
		/// Placeholder {0} takes the yarn carrier and {1} the row, the same order in which
		/// ToPropertyList receives yarnCarrierName and rowNumber.
		/// </summary>
		private const string _messagePattern = "Der Fadenführer {0} in Reihe {1} strickt zweimal dieselbe Schlittenrichtung.";
		public int RowNumber { get; private set; }
		public string YarnCarrier { get; private set; }

		public DifferentKnittingFeederHasSameDirectionInRowEvidenceMessage(string yarnCarrierName, int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.DifferentKnittingFeederBeSameDirectionEvidenceMessage, null)
		{
			ToPropertyList(yarnCarrierName, rowNumber);
			// The name is stored unchanged; these assignments reject neither a null nor an empty
			// carrier name.
			YarnCarrier = yarnCarrierName;
			RowNumber = rowNumber;
			Title = "Equal knitting directions";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public DifferentKnittingFeederHasSameDirectionInRowEvidenceMessage(string yarnCarrierName, int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.DifferentKnittingFeederBeSameDirectionEvidenceMessage, null)
		{
			ToPropertyList(yarnCarrierName, rowNumber);
			YarnCarrier = yarnCarrierName;
			RowNumber = rowNumber;
			Title = "Equal knitting directions";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Same shape as the yarn carrier direction message, but the extra string is a knitting system.
	/// It is stored in KnittingSystem and passed first to ToPropertyList to match {0} in the
	/// pattern, with the row as {1}.
	/// </summary>
	public sealed class KnittingSystemCannotBeUsedInRowInvalidKnittingSystemEvidenceMessage : EvidenceMessage
	{
		private const string _messagePattern = "Das Strick-System {0} kann in Reihe {1} nicht verwendet werden.";
		public int RowNumber { get; private set; }
		public string KnittingSystem { get; private set; }

		public KnittingSystemCannotBeUsedInRowInvalidKnittingSystemEvidenceMessage(string knittingSystem, int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.KnittingSystemCannotBeUsedInRowEvidenceMessage, null)
		{
			ToPropertyList(knittingSystem, rowNumber);
			KnittingSystem = knittingSystem;
			RowNumber = rowNumber;
			Title = "Missing knitting system";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public KnittingSystemCannotBeUsedInRowInvalidKnittingSystemEvidenceMessage(string knittingSystem, int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.KnittingSystemCannotBeUsedInRowEvidenceMessage, null)
		{
			ToPropertyList(knittingSystem, rowNumber);
			KnittingSystem = knittingSystem;
			RowNumber = rowNumber;
			Title = "Missing knitting system";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Evidence that a yarn carrier cannot be reached in a row. The base call uses
	/// YarnCarrierCannotBeReachedInRowEvidenceMessage, and the title is the shared "Missing
	/// knitting system".
	/// </summary>
	public sealed class YarnCarrierCannotBeReachedInRowInvalidKnittingSystemEvidenceMessage : EvidenceMessage
	{
		private const string _messagePattern = "Der Fadenführer {0} kann in Reihe {1} nicht erreicht werden.";
		public int RowNumber { get; private set; }
		public string YarnCarrier { get; private set; }

		public YarnCarrierCannotBeReachedInRowInvalidKnittingSystemEvidenceMessage(string yarnCarrier, int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.YarnCarrierCannotBeReachedInRowEvidenceMessage, null)
		{
			// Carrier first and row second, matching {0} and {1} in the pattern above; the
			// YarnCarrier and RowNumber properties keep the same two values.
			ToPropertyList(yarnCarrier, rowNumber);
			YarnCarrier = yarnCarrier;
			RowNumber = rowNumber;
			Title = "Missing knitting system";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public YarnCarrierCannotBeReachedInRowInvalidKnittingSystemEvidenceMessage(string yarnCarrier, int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.YarnCarrierCannotBeReachedInRowEvidenceMessage, null)
		{
			ToPropertyList(yarnCarrier, rowNumber);
			YarnCarrier = yarnCarrier;
			RowNumber = rowNumber;
			Title = "Missing knitting system";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Evidence for an invalid combination of needle actions within one row, typed
	/// RowHasInvalidCombinationOfNeedleActions. Its pattern has no placeholder, and only the row
	/// number is passed on.
	/// </summary>
	public sealed class RowHasInvalidCombinationOfNeedleActionsEvidenceMessage : EvidenceMessage
	{
		private const string _messagePattern = "Ungültige Kombination von Nadelaktionen in einer Technikreihe";
		public int RowNumber { get; private set; }

		public RowHasInvalidCombinationOfNeedleActionsEvidenceMessage(int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.RowHasInvalidCombinationOfNeedleActions, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Missing knitting system";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public RowHasInvalidCombinationOfNeedleActionsEvidenceMessage(int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.RowHasInvalidCombinationOfNeedleActions, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Missing knitting system";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Carries an internal error text for a row in a Text property. Unlike the two-value classes
	/// above, the row number comes before the string parameter in both signatures, and the string
	/// is free text rather than a carrier or system name.
	/// </summary>
	public sealed class InternalErrorEvidenceMessage : EvidenceMessage
	{
		/// <summary>
		/// {0} is the row and {1} the error text, matching the order rowNumber, message given to
		/// ToPropertyList.
		/// </summary>
		private const string _messagePattern = "Ein interner Fehler ist in Reihe {0} bei der Hubgenerierung aufgetreten: {1}";
		public int RowNumber { get; private set; }
		public string Text { get; private set; }

		public InternalErrorEvidenceMessage(int rowNumber, string message, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.InternalErrorEvidenceMessage, null)
		{
			ToPropertyList(rowNumber, message);
			RowNumber = rowNumber;
			// The message text is kept as passed, without trimming or length checks, so Text shows
			// exactly what the caller supplied.
			Text = message;
			Title = "Internal error";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public InternalErrorEvidenceMessage(int rowNumber, string message, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.InternalErrorEvidenceMessage, null)
		{
			ToPropertyList(rowNumber, message);
			RowNumber = rowNumber;
			Text = message;
			Title = "Internal error";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}

	/// <summary>
	/// Evidence that no valid pairing of carriage direction and knitting system exists for the row,
	/// typed RowHasItsKnittingSystemBeInSameDirectionEvidenceMessage. It carries the same "Equal
	/// knitting directions" title as the yarn carrier direction message.
	/// </summary>
	public sealed class RowHasItsKnittingSystemBeInSameDirectionEvidenceMessage : EvidenceMessage
	{
		/// <summary>
		/// Only {0}, the row, appears, matching the single rowNumber value passed to ToPropertyList
		/// by both overloads.
		/// </summary>
		private const string _messagePattern = "Für diese Reihe {0} kann keine gültige Kombination von Schlittenrichtung und System gefunden werden.";
		public int RowNumber { get; private set; }

		public RowHasItsKnittingSystemBeInSameDirectionEvidenceMessage(int rowNumber, object source, string instruction)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.RowHasItsKnittingSystemBeInSameDirectionEvidenceMessage, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Equal knitting directions";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			DeveloperSuppliedText = instruction;
		}

		public RowHasItsKnittingSystemBeInSameDirectionEvidenceMessage(int rowNumber, object source, IEnumerable<string> arguments)
			: base(CmsCpsValidationMessageKeys.StaticEvidence, CmsCpsValidationMessageType.RowHasItsKnittingSystemBeInSameDirectionEvidenceMessage, null)
		{
			ToPropertyList(rowNumber);
			RowNumber = rowNumber;
			Title = "Equal knitting directions";
			IsMessageInMonitor = true;
			Source = new WeakReference<object>(source);
			Arguments = arguments.ToArray();
		}
	}
	#endregion
}
