/*
 * Defines one sealed EvidenceMessage subclass per rule that a pattern check can fail. Each class
 * fixes its text and passes the tag "IsCas" with the NOT_OK code to the base constructor. Nothing
 * is computed, so every instance of a class carries the same text, and every constructor sets
 * LogRequest to true. Pattern-wide failures have only a parameterless constructor and attach no
 * source or cell. Cell-level failures offer two overloads: one records a single cell name, the
 * other copies a sequence of names into an array.
 */
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Vision.Exceptions
{
	/// <summary>
	/// Reports a pattern-wide failure, so no source object or cell name is attached, and a consumer
	/// that highlights cells has nothing to point at.
	/// </summary>
	public sealed class IsCasNoPatternEM : EvidenceMessage
	{
		/// <summary>
		/// Holds the same text that the constructor assigns as a literal; the two are separate
		/// copies, so editing one leaves the other unchanged.
		/// </summary>
		private const string S = "Keine Technikreihe im Muster gefunden!";

		/// <summary>
		/// The base constructor runs first with the tag and NOT_OK, then the assignments below
		/// overwrite the texts, so the values set here win over any the base sets.
		/// </summary>
		public IsCasNoPatternEM()
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			// Message stays empty while UserMessage carries the text, so only the user-facing
			// field explains this failure.
			Message = string.Empty;
			UserMessage = "Keine Technikreihe im Muster gefunden!";
			// Set in every constructor of this file, so each message of this family asks to be
			// logged.
			LogRequest = true;
		}
	}

	/// <summary>
	/// Same shape as the previous class: no arguments, no cell reference, an empty Message and the
	/// text only in UserMessage.
	/// </summary>
	public sealed class IsCasInvalidQuantityColumnsEM : EvidenceMessage
	{
		private const string S = "Invalid quantity of columns!";

		public IsCasInvalidQuantityColumnsEM()
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Invalid quantity of columns!";
			LogRequest = true;
		}
	}

	/// <summary>
	/// Pattern-wide like the two classes above; it names no column, so the user sees only the fixed
	/// text.
	/// </summary>
	public sealed class IsCasLeftRightColumnsNotMatchEM : EvidenceMessage
	{
		private const string S = "Left and right shape columns does not match!";

		public IsCasLeftRightColumnsNotMatchEM()
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "Left and right shape columns does not match!";
			LogRequest = true;
		}
	}

	/// <summary>
	/// First of the cell-level messages: both overloads set the same texts and code and differ only
	/// in whether one cell name or several are recorded.
	/// </summary>
	public sealed class IsCasFunctionInLastColumnEM : EvidenceMessage
	{
		private const string S = "Invalid symbol found in the last column!";

		public IsCasFunctionInLastColumnEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			// Unlike the pattern-wide messages, Message and UserMessage both receive the text, so
			// either field explains the failure.
			Message = "Invalid symbol found in the last column!";
			UserMessage = "Invalid symbol found in the last column!";
			LogRequest = true;

			// A weak reference lets the message outlive the checked object without keeping it in
			// memory; a consumer must call TryGetTarget and handle a source that has been
			// collected.
			Source = new WeakReference<object>(source);
			// The cell name is stored as given, with no check, and this overload leaves
			// TechnicalModuleIds untouched.
			TechnicalModuleId = cellName;
		}

		/// <summary>
		/// Use this overload when one failure covers several cells; it fills TechnicalModuleIds
		/// instead of TechnicalModuleId.
		/// </summary>
		public IsCasFunctionInLastColumnEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Invalid symbol found in the last column!";
			UserMessage = "Invalid symbol found in the last column!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			// ToArray enumerates the names once, at construction. A list holding "A3" and "B3"
			// yields a two-element array that later changes to the list don't affect. An empty
			// sequence gives an empty array, and a null one throws ArgumentNullException.
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// Same two-overload layout as the class above, for a symbol in the function column that the
	/// check rejects.
	/// </summary>
	public sealed class IsCasInvalidSymbolInFunctionColumnEM : EvidenceMessage
	{
		private const string S = "Invalid symbol found in the function column!";

		public IsCasInvalidSymbolInFunctionColumnEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Invalid symbol found in the function column!";
			UserMessage = "Invalid symbol found in the function column!";
			LogRequest = true;

			// Only a weak reference is kept, so the source may be gone by the time the message is
			// shown.
			Source = new WeakReference<object>(source);
			TechnicalModuleId = cellName;
		}

		public IsCasInvalidSymbolInFunctionColumnEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Invalid symbol found in the function column!";
			UserMessage = "Invalid symbol found in the function column!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			// Copied once here, so a lazy query passed in is evaluated at this point, not when the
			// message is read.
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// Describes a rejected symbol in a repeating row, either for one cell or for a group of cells.
	/// </summary>
	public sealed class IsCasInvalidSymbolInRepeatingRowEM : EvidenceMessage
	{
		private const string S = "Invalid symbol found in repeating row!";

		public IsCasInvalidSymbolInRepeatingRowEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Invalid symbol found in repeating row!";
			UserMessage = "Invalid symbol found in repeating row!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = cellName;
		}

		public IsCasInvalidSymbolInRepeatingRowEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Invalid symbol found in repeating row!";
			UserMessage = "Invalid symbol found in repeating row!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// Searching-row counterpart of the class above; the constructors are identical apart from the
	/// text.
	/// </summary>
	public sealed class IsCasInvalidSymbolInSearchingRowEM : EvidenceMessage
	{
		private const string S = "Invalid symbol found in searching row!";

		public IsCasInvalidSymbolInSearchingRowEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Invalid symbol found in searching row!";
			UserMessage = "Invalid symbol found in searching row!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			// Single-name overload: only TechnicalModuleId is assigned here.
			TechnicalModuleId = cellName;
		}

		public IsCasInvalidSymbolInSearchingRowEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Invalid symbol found in searching row!";
			UserMessage = "Invalid symbol found in searching row!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// Shape-column variant; like every cell-level class in this file, it fills both Message and
	/// UserMessage with the same English text.
	/// </summary>
	public sealed class IsCasInvalidSymbolInShapeColumnEM : EvidenceMessage
	{
		private const string S = "Invalid symbol found in the shape column!";

		public IsCasInvalidSymbolInShapeColumnEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Invalid symbol found in the shape column!";
			UserMessage = "Invalid symbol found in the shape column!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = cellName;
		}

		public IsCasInvalidSymbolInShapeColumnEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Invalid symbol found in the shape column!";
			UserMessage = "Invalid symbol found in the shape column!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// Reports a Jacquard symbol that carries no color; the two overloads let the caller mark one
	/// such symbol or several.
	/// </summary>
	public sealed class IsCasInvalidJacquardSymbolWithoutColorEM : EvidenceMessage
	{
		private const string S = "Invalid Jacquard symbol without color found!";

		public IsCasInvalidJacquardSymbolWithoutColorEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Invalid Jacquard symbol without color found!";
			UserMessage = "Invalid Jacquard symbol without color found!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = cellName;
		}

		public IsCasInvalidJacquardSymbolWithoutColorEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Invalid Jacquard symbol without color found!";
			UserMessage = "Invalid Jacquard symbol without color found!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// Reports a color row that lacks a carriage direction, attached to the offending cell or
	/// cells.
	/// </summary>
	public sealed class IsCasCarriageDirColorRowEM : EvidenceMessage
	{
		private const string S = "No carriage direction found in color row!";

		public IsCasCarriageDirColorRowEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "No carriage direction found in color row!";
			UserMessage = "No carriage direction found in color row!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = cellName;
		}

		public IsCasCarriageDirColorRowEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "No carriage direction found in color row!";
			UserMessage = "No carriage direction found in color row!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// Pattern-wide: only a parameterless constructor exists, so no source or cell is attached and
	/// Message stays empty.
	/// </summary>
	public sealed class IsCasNoDesignRowEM : EvidenceMessage
	{
		private const string S = "No design row found!";

		public IsCasNoDesignRowEM()
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "No design row found!";
			LogRequest = true;
		}
	}

	/// <summary>
	/// Flags color in a searching row, for one cell or several; the source is held weakly, as in
	/// the other cell-level classes.
	/// </summary>
	public sealed class IsCasColorInSearchingRowEM : EvidenceMessage
	{
		private const string S = "Color not allowed in searching row!";

		public IsCasColorInSearchingRowEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Color not allowed in searching row!";
			UserMessage = "Color not allowed in searching row!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = cellName;
		}

		public IsCasColorInSearchingRowEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Color not allowed in searching row!";
			UserMessage = "Color not allowed in searching row!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// Reports cells marked as outside the shape that still carry a color.
	/// </summary>
	public sealed class IsCasOutsideShapeWithColorEM : EvidenceMessage
	{
		private const string S = "'Outside shape' with color found!";

		public IsCasOutsideShapeWithColorEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "'Outside shape' with color found!";
			UserMessage = "'Outside shape' with color found!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = cellName;
		}

		public IsCasOutsideShapeWithColorEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "'Outside shape' with color found!";
			UserMessage = "'Outside shape' with color found!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// Points at the reference column cell or cells when no pattern column accompanies them.
	/// </summary>
	public sealed class IsCasReferenceColumnWithoutPatternEM : EvidenceMessage
	{
		private const string S = "A reference column requires at least one pattern column!";

		public IsCasReferenceColumnWithoutPatternEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "A reference column requires at least one pattern column!";
			UserMessage = "A reference column requires at least one pattern column!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = cellName;
		}

		public IsCasReferenceColumnWithoutPatternEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "A reference column requires at least one pattern column!";
			UserMessage = "A reference column requires at least one pattern column!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// Pattern-wide; like IsCasNoSearchingRowEM below, it sets only UserMessage and attaches no
	/// cell.
	/// </summary>
	public sealed class IsCasNoRepeatingRowEM : EvidenceMessage
	{
		private const string S = "No repeating row found!";

		public IsCasNoRepeatingRowEM()
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "No repeating row found!";
			LogRequest = true;
		}
	}

	/// <summary>
	/// Searching-row counterpart of IsCasNoRepeatingRowEM, built the same way.
	/// </summary>
	public sealed class IsCasNoSearchingRowEM : EvidenceMessage
	{
		private const string S = "No searching row found!";

		public IsCasNoSearchingRowEM()
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = string.Empty;
			UserMessage = "No searching row found!";
			LogRequest = true;
		}
	}

	/// <summary>
	/// Names the design-row cells that hold a needle action.
	/// </summary>
	public sealed class IsCasNeedleActionInDesignRowEM : EvidenceMessage
	{
		private const string S = "Needle action in design row found!";

		public IsCasNeedleActionInDesignRowEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Needle action in design row found!";
			UserMessage = "Needle action in design row found!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = cellName;
		}

		public IsCasNeedleActionInDesignRowEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Needle action in design row found!";
			UserMessage = "Needle action in design row found!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// Rejects group symbols other than 1 and 2 in allocation rows; the offending cells are
	/// recorded through either overload.
	/// </summary>
	public sealed class IsCasInAllocationRowsAreOnlyGroupSymbols1And2EM : EvidenceMessage
	{
		private const string S = "In allocation rows are only group symbol 1 and 2 allowed!";

		public IsCasInAllocationRowsAreOnlyGroupSymbols1And2EM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "In allocation rows are only group symbol 1 and 2 allowed!";
			UserMessage = "In allocation rows are only group symbol 1 and 2 allowed!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = cellName;
		}

		public IsCasInAllocationRowsAreOnlyGroupSymbols1And2EM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "In allocation rows are only group symbol 1 and 2 allowed!";
			UserMessage = "In allocation rows are only group symbol 1 and 2 allowed!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// Names the cells where control rows and executing rows share one visual row.
	/// </summary>
	public sealed class IsCasControlRowsAndExecutingRowsAreInSameVisualRowEM : EvidenceMessage
	{
		private const string S = "Control rows and executing rows are in the same visual row!";

		public IsCasControlRowsAndExecutingRowsAreInSameVisualRowEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Control rows and executing rows are in the same visual row!";
			UserMessage = "Control rows and executing rows are in the same visual row!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = cellName;
		}

		public IsCasControlRowsAndExecutingRowsAreInSameVisualRowEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Control rows and executing rows are in the same visual row!";
			UserMessage = "Control rows and executing rows are in the same visual row!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// Parameterless, and one of the two such classes in this file that fill Message as well as
	/// UserMessage.
	/// </summary>
	public sealed class IsCasAssociatedRowsOfRegionsAreEqual : EvidenceMessage
	{
		private const string S = "Associated rows of region are equal";

		public IsCasAssociatedRowsOfRegionsAreEqual()
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Associated rows of region are equal";
			UserMessage = "Associated rows of region are equal";
			LogRequest = true;
		}
	}

	/// <summary>
	/// Flags colored cells in a transfer row; it is cell-level, so a source and names are attached.
	/// </summary>
	public sealed class IsCasColorInTransferRowEM : EvidenceMessage
	{
		private const string S = "Color found in transfer row!";

		public IsCasColorInTransferRowEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Color found in transfer row!";
			UserMessage = "Color found in transfer row!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = cellName;
		}

		public IsCasColorInTransferRowEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "Color found in transfer row!";
			UserMessage = "Color found in transfer row!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = cellNames.ToArray();
		}
	}

	/// <summary>
	/// The other parameterless class that sets Message as well as UserMessage; no cell is attached.
	/// </summary>
	public sealed class IsCasTechnicalRowsAreMoreThanDesignRowsEM : EvidenceMessage
	{
		private const string S = "The quantity of design rows is higher than the quantity of technical rows!";

		public IsCasTechnicalRowsAreMoreThanDesignRowsEM()
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "The quantity of design rows is higher than the quantity of technical rows!";
			UserMessage = "The quantity of design rows is higher than the quantity of technical rows!";
			LogRequest = true;
		}
	}

	/// <summary>
	/// Cell-level message for a pattern group without a design row; both overloads assign the
	/// English text to Message and UserMessage.
	/// </summary>
	public sealed class IsCasNoDesignRowInPatternGroupEM : EvidenceMessage
	{
		private const string S = "Keine Designreihe in Musterreihe gefunden!";

		public IsCasNoDesignRowInPatternGroupEM(object source, string cellName)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "No design row in pattern row found!";
			UserMessage = "No design row in pattern row found!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleId = cellName;
		}

		public IsCasNoDesignRowInPatternGroupEM(object source, IEnumerable<string> cellNames)
			: base("IsCas", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Message = "No design row in pattern row found!";
			UserMessage = "No design row in pattern row found!";
			LogRequest = true;

			Source = new WeakReference<object>(source);
			TechnicalModuleIds = cellNames.ToArray();
		}
	}
}
