/*
 * Defines a catalogue of sealed evidence messages in the Language category, each tied to its own
 * ErrorCodes entry and built entirely in its constructor. Every constructor passes the category,
 * its error code and null to the EvidenceMessage base. It then fills Data with the argument
 * values, sets a fixed English Title and sets CanBeSuppressed to false. Many classes also copy
 * their arguments into typed read-only properties, so a handler can read them without casting Data
 * entries. Some classes keep a weak reference to a technique object together with untranslated
 * detail text, which is accepted either as one string or as a sequence that is copied into an
 * array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Vision.Language
{
    /// <summary>
    /// Message: "The knitting element for comb thread cannot be applied. The comb thread is blocked by yarncarrier {0}";
    /// </summary>
    public sealed class KnittingElementCameInCombthreadInterferenceVAL358 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// The {0} placeholder in this text lines up with Data[0], which holds the yarn carrier
        /// text passed to the constructor.
        /// </summary>
        private const string cMessage = "The knitting element for comb thread cannot be applied. The comb thread is blocked by yarncarrier {0}";
        /// <summary>
        /// parameter0 is stored both in Data and in YarnCarrier, so both members hold the same
        /// string reference.
        /// </summary>
        public KnittingElementCameInCombthreadInterferenceVAL358(string parameter0)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.KnittingElementCameInCombthreadInterferenceVAL358, null)
        {
            // A new array is created for each instance. Keep its order matched to the placeholder
            // numbers in the text, so any added argument must be appended in the same position in
            // both.
            this.Data = new object[] { parameter0 };
            this.YarnCarrier = parameter0;
            this.Title = "Knitting element for comb thread";
            // Each class in this file sets this flag to false.
            this.CanBeSuppressed = false;
        }

        /// <summary>
        /// The private setter fixes the value in the constructor, so code outside the class can
        /// read it but not change it.
        /// </summary>
        public string YarnCarrier { get; private set; }
    }

    /// <summary>
    /// Message: "The marking for middle pattern cannot be applied to middle of needle bed"
    /// </summary>
    public sealed class MiddlePatternInAndOffKnittingElementVAL360 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This text has no placeholder, although the constructor still takes an argument.
        /// </summary>
        private const string cMessage = "The marking for middle pattern cannot be applied to middle of needle bed";
        public MiddlePatternInAndOffKnittingElementVAL360(string parameter0)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.MiddlePatternInAndOffKnittingElementVAL360, null)
        {
            this.Data = new object[] { parameter0 };
            // The argument is kept in YarnCarrier and Data[0], so a reader of this evidence can
            // reach the value only through those members.
            this.YarnCarrier = parameter0;
            this.Title = "Middle pattern";
            this.CanBeSuppressed = false;
        }

        public string YarnCarrier { get; private set; }
    }

    /// <summary>
    /// Message: "There is no part defined for gauge {0} in knitting element for comb thread"
    /// </summary>
    public sealed class NoKnittingElementForCombThreadInPPFilesVAL364 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// {0} takes the gauge from Data[0], in the exact text form the caller passed.
        /// </summary>
        private const string cMessage = "There is no part defined for gauge {0} in knitting element for comb thread";
        public NoKnittingElementForCombThreadInPPFilesVAL364(string parameter0)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.NoKnittingElementForCombThreadInPPFilesVAL364, null)
        {
            this.Data = new object[] { parameter0 };
            // Gauge is kept as a string rather than a number, so no parsing or range check is done
            // on it here.
            this.Gauge = parameter0;
            this.Title = "Knitting element for comb thread";
            this.CanBeSuppressed = false;
        }

        public string Gauge { get; private set; }
    }

    /// <summary>
    /// Message: "M1plus module {0} not supported"
    /// </summary>
    public sealed class M1PlusModuleNotSupportedCompatibilityVAL365 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// Three classes in this file carry this exact text: VAL365, VAL333 and VAL1261. They
        /// differ only in the error code they pass to the base.
        /// </summary>
        private const string cMessage = "M1plus module {0} not supported";
        public M1PlusModuleNotSupportedCompatibilityVAL365(System.Guid parameter0)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.M1PlusModuleNotSupportedCompatibilityVAL365, null)
        {
            // Guid is a value type, so Data holds a boxed copy and Substitude holds a separate
            // copy. No check is made on the value.
            this.Data = new object[] { parameter0 };
            this.Substitude = parameter0;
            this.Title = "M1 plus module not supported";
            this.CanBeSuppressed = false;
        }

        public System.Guid Substitude { get; private set; }
    }

    /// <summary>
    /// Message: "To evaluate a knitting element with connection points a carriage direction has to be defined"
    /// </summary>
    public sealed class KnittingElementWithConnectionPointsCheckCannotBeDoneARUVAL383 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// The text has no placeholder, which is why both constructors below leave Data empty.
        /// </summary>
        private const string cMessage = "To evaluate a knitting element with connection points a carriage direction has to be defined";
        /// <summary>
        /// This overload takes the object the check concerns and a single untranslated detail
        /// string.
        /// </summary>
        public KnittingElementWithConnectionPointsCheckCannotBeDoneARUVAL383(object parameter0, string parameter1)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.KnittingElementWithConnectionPointsCheckCannotBeDoneARUVAL383, null)
        {
            // Data is an empty array rather than null, so code that walks it always gets a valid
            // array.
            this.Data = new object[] { };
            this.Title = "Check knitting element with connection points";
            this.CanBeSuppressed = false;
            // A WeakReference does not keep the object alive. Once the object is collected,
            // TryGetTarget returns false, so any consumer must handle a missing target.
            this.TechnicObject = new System.WeakReference<object>(parameter0);
            // This overload assigns NotTranslated and does not assign NotTranslatedArray.
            this.NotTranslated = parameter1;
        }

        /// <summary>
        /// This overload takes several untranslated detail strings. Apart from that, it builds the
        /// same evidence as the one above.
        /// </summary>
        public KnittingElementWithConnectionPointsCheckCannotBeDoneARUVAL383(object parameter0, System.Collections.Generic.IEnumerable<string> notTranslated)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.KnittingElementWithConnectionPointsCheckCannotBeDoneARUVAL383, null)
        {
            this.Data = new object[] { };
            this.Title = "Check knitting element with connection points";
            this.CanBeSuppressed = false;
            this.TechnicObject = new System.WeakReference<object>(parameter0);
            // ToArray enumerates the sequence once, here, and keeps a snapshot, so later changes
            // to the source do not reach this evidence. A null sequence makes ToArray throw
            // ArgumentNullException, and the constructor fails.
            this.NotTranslatedArray = notTranslated.ToArray();
        }
    }

    /// <summary>
    /// Message: "Not all valid positions of a knitting element with connection points could be found in the pattern"
    /// </summary>
    public sealed class KnittingElementWithConnectionPointsNotFullyCoveredVAL426 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This class has the same two-overload shape as the class above, with its own error code
        /// and Title.
        /// </summary>
        private const string cMessage = "Not all valid positions of a knitting element with connection points could be found in the pattern";
        /// <summary>
        /// The single-string overload stores its detail text in NotTranslated.
        /// </summary>
        public KnittingElementWithConnectionPointsNotFullyCoveredVAL426(object parameter0, string parameter1)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.KnittingElementWithConnectionPointsNotFullyCoveredVAL426, null)
        {
            // The text has no placeholder, so Data stays empty.
            this.Data = new object[] { };
            this.Title = "Knitting element with connection points not fully covered";
            this.CanBeSuppressed = false;
            // The object is held weakly, as in the other classes that keep a technique object.
            this.TechnicObject = new System.WeakReference<object>(parameter0);
            this.NotTranslated = parameter1;
        }

        /// <summary>
        /// The sequence overload stores its detail text in NotTranslatedArray instead.
        /// </summary>
        public KnittingElementWithConnectionPointsNotFullyCoveredVAL426(object parameter0, System.Collections.Generic.IEnumerable<string> notTranslated)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.KnittingElementWithConnectionPointsNotFullyCoveredVAL426, null)
        {
            this.Data = new object[] { };
            this.Title = "Knitting element with connection points not fully covered";
            this.CanBeSuppressed = false;
            this.TechnicObject = new System.WeakReference<object>(parameter0);
            // The sequence is copied once at construction, so a lazy query is evaluated here and
            // not later.
            this.NotTranslatedArray = notTranslated.ToArray();
        }
    }

    /// <summary>
    /// Message: "The type of the yarn carrier does not confirm with the pattern. Yarncarrier: {0}";
    /// </summary>
    public sealed class YarnCarrierTypeMismatchesVAL574 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// The {0} placeholder takes the carrier number from Data[0].
        /// </summary>
        private const string cMessage = "The type of the yarn carrier does not confirm with the pattern. Yarncarrier: {0}";
        /// <summary>
        /// The carrier number is a ushort, so it lies between 0 and 65535. For example, passing 7
        /// stores a boxed ushort 7 in Data[0] and 7 in YarnCarrier, as two separate copies.
        /// </summary>
        public YarnCarrierTypeMismatchesVAL574(ushort parameter0)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.YarnCarrierTypeMismatchesVAL574, null)
        {
            this.Data = new object[] { parameter0 };
            this.YarnCarrier = parameter0;
            this.Title = "Invalid yarn carrier type";
            this.CanBeSuppressed = false;
        }

        /// <summary>
        /// A typed copy of the carrier number, so a handler can read it without unboxing Data[0].
        /// </summary>
        public ushort YarnCarrier { get; private set; }
    }

    /// <summary>
    /// Message: "The yarn carrier {0} does not exist in table"
    /// </summary>
    public sealed class YarncarrierSlotAvailableVAL575 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This text reports a carrier that is missing from the table, while VAL574 reports a
        /// carrier whose type does not match.
        /// </summary>
        private const string cMessage = "The yarn carrier {0} does not exist in table";
        /// <summary>
        /// The constructor has the same shape as VAL574: one ushort, copied into Data[0] and into
        /// YarnCarrier.
        /// </summary>
        public YarncarrierSlotAvailableVAL575(ushort parameter0)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.YarncarrierSlotAvailableVAL575, null)
        {
            this.Data = new object[] { parameter0 };
            this.YarnCarrier = parameter0;
            this.Title = "Yarn carrier";
            this.CanBeSuppressed = false;
        }

        /// <summary>
        /// The value range is the same as in VAL574, 0 to 65535.
        /// </summary>
        public ushort YarnCarrier { get; private set; }
    }

    /// <summary>
    /// Message: "Update area not found";
    /// </summary>
    public sealed class UpdateAreaNotFoundCListSizVAL576 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// The same text appears in UpdateAreaNotFoundIntChangeVAL0660, so only the error code
        /// tells the two apart.
        /// </summary>
        private const string cMessage = "Update area not found";
        /// <summary>
        /// The constructor takes no argument because the text has no placeholder.
        /// </summary>
        public UpdateAreaNotFoundCListSizVAL576()
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.UpdateAreaNotFoundCListSizVAL576, null)
        {
            // Data is an empty array rather than null.
            this.Data = new object[] { };
            this.Title = "Update Area Not Found";
            this.CanBeSuppressed = false;
        }
    }

    /// <summary>
    /// Message: "Amount of shape parts in pattern does not confirm with expected shape parts in the color arrangement.";
    /// </summary>
    public sealed class ShapePartsNotValidVAL0588 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// The class follows the weak-reference, two-overload pattern. The text has no placeholder,
        /// so any detail travels in the untranslated text.
        /// </summary>
        private const string cMessage = "Amount of shape parts in pattern does not confirm with expected shape parts in the color arrangement.";
        /// <summary>
        /// This overload takes the object concerned and one detail string.
        /// </summary>
        public ShapePartsNotValidVAL0588(object parameter0, string parameter1)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.ShapePartsNotValidVAL0588, null)
        {
            this.Data = new object[] { };
            this.Title = "Shape Parts Not Valid";
            this.CanBeSuppressed = false;
            // The weak reference lets this evidence point at the object without extending its
            // lifetime.
            this.TechnicObject = new System.WeakReference<object>(parameter0);
            this.NotTranslated = parameter1;
        }

        /// <summary>
        /// This overload takes several detail strings and stores them as an array.
        /// </summary>
        public ShapePartsNotValidVAL0588(object parameter0, System.Collections.Generic.IEnumerable<string> notTranslated)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.ShapePartsNotValidVAL0588, null)
        {
            this.Data = new object[] { };
            this.Title = "Shape Parts Not Valid";
            this.CanBeSuppressed = false;
            this.TechnicObject = new System.WeakReference<object>(parameter0);
            // The array is a snapshot taken at construction. A null argument throws before the
            // evidence exists.
            this.NotTranslatedArray = notTranslated.ToArray();
        }
    }

    /// <summary>
    /// Message: "Amount of shape parts created by ca in one row must be unique.";
    /// </summary>
    public sealed class ShapePartsNotUniqueVAL589 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This text has no placeholder.
        /// </summary>
        private const string cMessage = "Amount of shape parts created by ca in one row must be unique.";
        /// <summary>
        /// The row number is stored anyway, in Data[0] and in RowNumber.
        /// </summary>
        public ShapePartsNotUniqueVAL589(int parameter0)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.ShapePartsNotUniqueVAL589, null)
        {
            this.Data = new object[] { parameter0 };
            // No range check is made, so any int, zero or negative included, is stored as given.
            this.RowNumber = parameter0;
            this.Title = "Shape Parts Not Unique";
            this.CanBeSuppressed = false;
        }

        public int RowNumber { get; private set; }
    }

    /// <summary>
    /// Message: "The reference number {1} in current color arrangement has wrong layer symbol.";
    /// </summary>
    public sealed class WrongLayerSymbolVAL0592 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This text refers only to {1}, so it is the second Data entry that fills the placeholder.
        /// </summary>
        private const string cMessage = "The reference number {1} in current color arrangement has wrong layer symbol.";
        /// <summary>
        /// The row number comes first and the reference number second.
        /// </summary>
        public WrongLayerSymbolVAL0592(int parameter0, int parameter1)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.WrongLayerSymbolVAL0592, null)
        {
            // For example, (12, 3) gives Data {12, 3}. Position 1, the reference number 3, fills
            // {1}, and the row number 12 sits at position 0, which the text does not use.
            this.Data = new object[] { parameter0, parameter1 };
            this.RowNumber = parameter0;
            // A typed copy of the value that appears in the text.
            this.RefNumber = parameter1;
            this.Title = "Wrong layer symbol";
            this.CanBeSuppressed = false;
        }

        /// <summary>
        /// A typed copy of Data[0].
        /// </summary>
        public int RowNumber { get; private set; }

        /// <summary>
        /// A typed copy of Data[1].
        /// </summary>
        public int RefNumber { get; private set; }

    }

    /// <summary>
    /// Message: "Row {0}: Knit And Wear is not supported yet.";
    /// </summary>
    public sealed class KnitAndWearNotYetSupportedVAL593 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// {0} is filled by the row number. For example, passing 40 lines up with the "Row {0}"
        /// prefix of the text.
        /// </summary>
        private const string cMessage = "Row {0}: Knit And Wear is not supported yet.";
        /// <summary>
        /// The row is passed as an int and is not checked.
        /// </summary>
        public KnitAndWearNotYetSupportedVAL593(int parameter0)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.KnitAndWearNotYetSupportedVAL593, null)
        {
            this.Data = new object[] { parameter0 };
            // The same value is kept in Data[0] and here.
            this.RowNumber = parameter0;
            this.Title = "Knit and wear";
            this.CanBeSuppressed = false;
        }

        /// <summary>
        /// A typed copy of the row number.
        /// </summary>
        public int RowNumber { get; private set; }
    }

    /// <summary>
    /// Message: "Update area not found";
    /// </summary>
    public sealed class UpdateAreaNotFoundIntChangeVAL0660 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This text matches UpdateAreaNotFoundCListSizVAL576. The Title matches too, so only the
        /// error code differs.
        /// </summary>
        private const string cMessage = "Update area not found";
        /// <summary>
        /// The constructor takes no argument because the text has no placeholder.
        /// </summary>
        public UpdateAreaNotFoundIntChangeVAL0660()
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.UpdateAreaNotFoundIntChangeVAL0660, null)
        {
            // Data is an empty array rather than null.
            this.Data = new object[] { };
            this.Title = "Update Area Not Found";
            this.CanBeSuppressed = false;
        }
    }

    /// <summary>
    /// Message: "Amount of needles not correct";
    /// </summary>
    public sealed class NeedlesNotCorrectIntChangeVAL0661 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This text has no placeholder.
        /// </summary>
        private const string cMessage = "Amount of needles not correct";
        /// <summary>
        /// The constructor takes no argument, so the text cannot say which count was expected.
        /// </summary>
        public NeedlesNotCorrectIntChangeVAL0661()
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.NeedlesNotCorrectIntChangeVAL0661, null)
        {
            // Data is an empty array.
            this.Data = new object[] { };
            this.Title = "Needles not correct";
            this.CanBeSuppressed = false;
        }
    }

    /// <summary>
    /// Message: "The table has no free indexes"
    /// </summary>
    public sealed class TableHasNoFreeIndexesVAL672 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This text has no placeholder.
        /// </summary>
        private const string cMessage = "The table has no free indexes";
        /// <summary>
        /// The table name is passed as a string.
        /// </summary>
        public TableHasNoFreeIndexesVAL672(string parameter0)
            : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.TableHasNoFreeIndexesVAL672, null)
        {
            // The table name sits in Data[0] even though the text does not reference it.
            this.Data = new object[] { parameter0 };
            // Kept so a handler can see which table was meant.
            this.Table = parameter0;
            this.Title = "Table has no free indexes";
            this.CanBeSuppressed = false;
        }

        /// <summary>
        /// A typed copy of Data[0].
        /// </summary>
        public string Table { get; private set; }
    }

    /// <summary>
    /// Message: "The pattern ist wider than the needlebed width"
    /// </summary>
    public sealed class PatternToWideVAL679 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This text has no placeholder.
        /// </summary>
        private const string cMessage = "The pattern ist wider than the needlebed width";
        /// <summary>
        /// The constructor takes no argument, so the text carries no measured width.
        /// </summary>
        public PatternToWideVAL679()
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.PatternToWideVAL679, null)
        {
            // Data is an empty array.
            this.Data = new object[] { };
            this.Title = "Pattern To Wide";
            this.CanBeSuppressed = false;
        }
    }

    /// <summary>
    /// Message: "Die Mustermitte kann nicht auf die Nadelbettmitte platziert werden"
    /// </summary>
    public sealed class MiddlePatternInAndOffKnittingElementVAL680 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// Unlike the preceding English texts, this text is written in German.
        /// </summary>
        private const string cMessage = "Die Mustermitte kann nicht auf die Nadelbettmitte platziert werden";
        /// <summary>
        /// The constructor takes no argument because the text has no placeholder.
        /// </summary>
        public MiddlePatternInAndOffKnittingElementVAL680()
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.MiddlePatternInAndOffKnittingElementVAL680, null)
        {
            this.Data = new object[] { };
            // This Title matches that of PatternToWideVAL679, so the error code, not the Title,
            // identifies which check raised it.
            this.Title = "Pattern To Wide";
            this.CanBeSuppressed = false;
        }
    }

    /// <summary>
    /// Message: "Es wurde kein Strickelement für Jacquard-Übergang gefunden."
    /// </summary>
    public sealed class NoJacRowsFoundInPpFilesVAL789 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This text is written in German and has no placeholder.
        /// </summary>
        private const string cMessage = "Es wurde kein Strickelement für Jacquard-Übergang gefunden.";
        /// <summary>
        /// The constructor takes no argument.
        /// </summary>
        public NoJacRowsFoundInPpFilesVAL789()
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.NoJacRowsFoundInPpFilesVAL789, null)
        {
            // Data is an empty array.
            this.Data = new object[] { };
            this.Title = "No Jac Rows Found In PP Files";
            this.CanBeSuppressed = false;
        }
    }

    /// <summary>
    /// Message: "M1plus module {0} not supported"
    /// </summary>
    public sealed class M1PlusModuleNotSupportedCompatibilityVAL333 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This class is one of three with this text. Its error code is what sets it apart.
        /// </summary>
        private const string cMessage = "M1plus module {0} not supported";
        /// <summary>
        /// The module id is passed as a Guid.
        /// </summary>
        public M1PlusModuleNotSupportedCompatibilityVAL333(System.Guid parameter0)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.M1PlusModuleNotSupportedCompatibilityVAL333, null)
        {
            // Data[0] holds a boxed copy of the Guid for the {0} placeholder.
            this.Data = new object[] { parameter0 };
            this.Substitude = parameter0;
            this.Title = "M1 plus module not supported";
            this.CanBeSuppressed = false;
        }

        /// <summary>
        /// A typed copy, so the Guid can be read without unboxing.
        /// </summary>
        public System.Guid Substitude { get; private set; }
    }

    /// <summary>
    /// Message: "Das ausgewählte Strickelement für Jacquard-Übergang enthält keine Variante für die Stricktechnik '1x1'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut"
    /// </summary>
    public sealed class JacRowIdNotFoundFor1x1StitchDesignVAL801 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// The \n in the constant splits the text into two lines. The second line asks the user to
        /// choose a variant and start the technique processing again.
        /// </summary>
        private const string cMessage = "Das ausgewählte Strickelement für Jacquard-Übergang enthält keine Variante für die Stricktechnik '1x1'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";
        /// <summary>
        /// The constructor takes no argument.
        /// </summary>
        public JacRowIdNotFoundFor1x1StitchDesignVAL801()
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.JacRowIdNotFoundFor1x1StitchDesignVAL801, null)
        {
            // The text has no placeholder, so Data stays empty.
            this.Data = new object[] { };
            this.Title = "Jac row id not found for 1x1";
            this.CanBeSuppressed = false;
        }
    }

    /// <summary>
    /// Message: "Das ausgewählte Strickelement für Jacquard-Übergang enthält keine Variante für die Stricktechnik 'alle Nadeln'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut"
    /// </summary>
    public sealed class JacRowIdNotFoundForAllNeedlesStitchDesignVAL803 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This class differs from VAL801 only in the technique named in the text, its Title and
        /// its error code.
        /// </summary>
        private const string cMessage = "Das ausgewählte Strickelement für Jacquard-Übergang enthält keine Variante für die Stricktechnik 'alle Nadeln'!\nWählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";
        /// <summary>
        /// The constructor takes no argument.
        /// </summary>
        public JacRowIdNotFoundForAllNeedlesStitchDesignVAL803()
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.JacRowIdNotFoundForAllNeedlesStitchDesignVAL803, null)
        {
            // Data is an empty array.
            this.Data = new object[] { };
            this.Title = "Jac row id not found for all needles";
            this.CanBeSuppressed = false;
        }
    }

    /// <summary>
    /// Message: "No definition for yarncarrier {0} in the yarncarrier table"
    /// </summary>
    public sealed class NoInProcessColorsMatchedVAL2260 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// {0} is filled from Data[0], which holds the ushort passed as parameter0.
        /// </summary>
        private const string cMessage = "No definition for yarncarrier {0} in the yarncarrier table";
        /// <summary>
        /// The constructor combines a value for the text with a technique object and detail text.
        /// parameter0 goes to Data[0] and ColorInPattern, parameter1 goes into a weak reference,
        /// and parameter2 is stored as untranslated text.
        /// </summary>
        public NoInProcessColorsMatchedVAL2260(ushort parameter0, object parameter1, string parameter2)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.NoInProcessColorsMatchedVAL2260, null)
        {
            // Only the ushort goes into Data. The object and the detail text are kept in their own
            // members.
            this.Data = new object[] { parameter0 };
            this.ColorInPattern = parameter0;
            this.Title = "No in process colors matched";
            this.CanBeSuppressed = false;
            // The object is held weakly and may be collected before the evidence is read.
            this.TechnicObject = new System.WeakReference<object>(parameter1);
            this.NotTranslated = parameter2;
        }

        /// <summary>
        /// This overload matches the one above but takes several detail strings.
        /// </summary>
        public NoInProcessColorsMatchedVAL2260(ushort parameter0, object parameter1, System.Collections.Generic.IEnumerable<string> notTranslated)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.NoInProcessColorsMatchedVAL2260, null)
        {
            this.Data = new object[] { parameter0 };
            this.ColorInPattern = parameter0;
            this.Title = "No in process colors matched";
            this.CanBeSuppressed = false;
            this.TechnicObject = new System.WeakReference<object>(parameter1);
            // The sequence is copied once here. A null sequence throws.
            this.NotTranslatedArray = notTranslated.ToArray();
        }

        /// <summary>
        /// A typed copy of Data[0], ranging from 0 to 65535.
        /// </summary>
        public ushort ColorInPattern { get; private set; }
    }

    /// <summary>
    /// Message: "No assigned yarncarrier for technic yarn in the yarncarrier table"
    /// </summary>
    public sealed class NoTechnicYarnYarncarrierForTechnicYarnVAL721 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This text has no placeholder, so both constructors leave Data empty.
        /// </summary>
        private const string cMessage = "No assigned yarncarrier for technic yarn in the yarncarrier table";
        /// <summary>
        /// This overload takes the object concerned and one detail string.
        /// </summary>
        public NoTechnicYarnYarncarrierForTechnicYarnVAL721(object parameter0, string parameter1)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.NoTechnicYarnYarncarrierForTechnicYarnVAL721, null)
        {
            this.Data = new object[] { };
            this.Title = "No technic yarn yarncarrier for technic yarn";
            this.CanBeSuppressed = false;
            // The weak reference does not keep the object alive.
            this.TechnicObject = new System.WeakReference<object>(parameter0);
            // This overload leaves NotTranslatedArray unassigned.
            this.NotTranslated = parameter1;
        }

        /// <summary>
        /// This overload takes several detail strings.
        /// </summary>
        public NoTechnicYarnYarncarrierForTechnicYarnVAL721(object parameter0, System.Collections.Generic.IEnumerable<string> notTranslated)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.NoTechnicYarnYarncarrierForTechnicYarnVAL721, null)
        {
            this.Data = new object[] { };
            this.Title = "No technic yarn yarncarrier for technic yarn";
            this.CanBeSuppressed = false;
            this.TechnicObject = new System.WeakReference<object>(parameter0);
            // The sequence is captured as an array at construction.
            this.NotTranslatedArray = notTranslated.ToArray();
        }
    }

    /// <summary>
    /// Message: "Actual color {0} ist not valid for yc calculation"
    /// </summary>
    public sealed class InvalidActualColorVAL2263 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// {0} is filled from Data[0], which holds the ushort color value.
        /// </summary>
        private const string cMessage = "Actual color {0} ist not valid for yc calculation";
        /// <summary>
        /// This class has the same shape as NoInProcessColorsMatchedVAL2260: a ushort for the text,
        /// an object held weakly and one detail string.
        /// </summary>
        public InvalidActualColorVAL2263(ushort parameter0, object parameter1, string parameter2)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.InvalidActualColorVAL2263, null)
        {
            // For example, passing 5 stores a boxed ushort 5 in Data[0] and 5 in ColorInPattern.
            this.Data = new object[] { parameter0 };
            this.ColorInPattern = parameter0;
            this.Title = "Invalid actual color";
            this.CanBeSuppressed = false;
            this.TechnicObject = new System.WeakReference<object>(parameter1);
            // Detail text kept apart from the message text.
            this.NotTranslated = parameter2;
        }

        /// <summary>
        /// This overload takes several detail strings and otherwise builds the same evidence.
        /// </summary>
        public InvalidActualColorVAL2263(ushort parameter0, object parameter1, System.Collections.Generic.IEnumerable<string> notTranslated)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.InvalidActualColorVAL2263, null)
        {
            this.Data = new object[] { parameter0 };
            this.ColorInPattern = parameter0;
            this.Title = "Invalid actual color";
            this.CanBeSuppressed = false;
            this.TechnicObject = new System.WeakReference<object>(parameter1);
            // The array is a snapshot of the sequence, taken once.
            this.NotTranslatedArray = notTranslated.ToArray();
        }

        /// <summary>
        /// A typed copy of Data[0].
        /// </summary>
        public ushort ColorInPattern { get; private set; }
    }

    /// <summary>
    /// Message: "Knitting element {0} not found for intarsia border"
    /// </summary>
    public sealed class IntarsiaKnittingElementNotFoundRowChangeVAL1260 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// {0} takes the Guid of the knitting element from Data[0].
        /// </summary>
        private const string cMessage = "Knitting element {0} not found for intarsia border";
        /// <summary>
        /// The element is identified by Guid rather than by name.
        /// </summary>
        public IntarsiaKnittingElementNotFoundRowChangeVAL1260(System.Guid parameter0)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.IntarsiaKnittingElementNotFoundRowChangeVAL1260, null)
        {
            // Data[0] holds a boxed copy of the Guid.
            this.Data = new object[] { parameter0 };
            this.Id = parameter0;
            this.Title = "Intarsia knitting element not found";
            this.CanBeSuppressed = false;
        }

        /// <summary>
        /// A typed copy of the Guid.
        /// </summary>
        public System.Guid Id { get; private set; }
    }

    /// <summary>
    /// Message: "M1plus module {0} not supported"
    /// </summary>
    public sealed class M1PlusModuleNotSupportedIntarsiaChangeVAL1261 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This is the third class carrying this text. Only the error code sets it apart from
        /// VAL365 and VAL333.
        /// </summary>
        private const string cMessage = "M1plus module {0} not supported";
        /// <summary>
        /// The constructor takes a Guid, as the other two classes with this text do.
        /// </summary>
        public M1PlusModuleNotSupportedIntarsiaChangeVAL1261(System.Guid parameter0)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.M1PlusModuleNotSupportedIntarsiaChangeVAL1261, null)
        {
            // Data[0] holds a boxed copy of the Guid.
            this.Data = new object[] { parameter0 };
            this.Substitude = parameter0;
            this.Title = "M1 plus module not supported";
            this.CanBeSuppressed = false;
        }

        /// <summary>
        /// A typed copy of the Guid.
        /// </summary>
        public System.Guid Substitude { get; private set; }
    }

    /// <summary>
    /// Message: "Nicht genügend Platz, um Randbearbeitung/Bindung einzutragen"
    /// </summary>
    public sealed class CanNotAddBorderingVAL901 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This text is written in German and has no placeholder, so Data stays empty in both
        /// overloads.
        /// </summary>
        private const string cMessage = "Nicht genügend Platz, um Randbearbeitung/Bindung einzutragen";
        /// <summary>
        /// This overload takes the object concerned and one detail string.
        /// </summary>
        public CanNotAddBorderingVAL901(object parameter0, string parameter1)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.CanNotAddBorderingVAL901, null)
        {
            this.Data = new object[] { };
            this.Title = "Can Not Add Bordering";
            this.CanBeSuppressed = false;
            // The object is held weakly.
            this.TechnicObject = new System.WeakReference<object>(parameter0);
            this.NotTranslated = parameter1;
        }

        /// <summary>
        /// This overload takes several detail strings.
        /// </summary>
        public CanNotAddBorderingVAL901(object parameter0, System.Collections.Generic.IEnumerable<string> notTranslated)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.CanNotAddBorderingVAL901, null)
        {
            this.Data = new object[] { };
            this.Title = "Can Not Add Bordering";
            this.CanBeSuppressed = false;
            this.TechnicObject = new System.WeakReference<object>(parameter0);
            // The sequence is copied once. A null sequence throws.
            this.NotTranslatedArray = notTranslated.ToArray();
        }
    }

    /// <summary>
    /// Message: "Es wurde kein Strickelement für Einstricken vor Anfang gefunden."
    /// </summary>
    public sealed class NoPartChangeForAddingPrePostCourseFoundRowChangeVAL1270 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// This text is written in German and has no placeholder.
        /// </summary>
        private const string cMessage = "Es wurde kein Strickelement für Einstricken vor Anfang gefunden.";
        /// <summary>
        /// The constructor takes no argument.
        /// </summary>
        public NoPartChangeForAddingPrePostCourseFoundRowChangeVAL1270()
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.NoPartChangeForAddingPrePostCourseFoundRowChangeVAL1270, null)
        {
            // Data is an empty array.
            this.Data = new object[] { };
            this.Title = "No part change for adding pre post course";
            this.CanBeSuppressed = false;
        }
    }

    /// <summary>
    /// Message: "Die Schlittenrichtung im Muster und in der Referenzreihe im Strickelement ist unterschiedlich. Das Strickelement {0} kann deshalb nicht eingesetzt werden. Vermutliche Ursache für das Problem: falsche Grundstellungsseite für einen Bundfadenführer"
    /// </summary>
    public sealed class ReferenceRowValidationFailsVAL1627 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// {0} takes the knitting element name from Data[0].
        /// </summary>
        private const string cMessage = "Die Schlittenrichtung im Muster und in der Referenzreihe im Strickelement ist unterschiedlich. Das Strickelement {0} kann deshalb nicht eingesetzt werden. Vermutliche Ursache für das Problem: falsche Grundstellungsseite für einen Bundfadenführer";
        /// <summary>
        /// The first argument fills the text, the second is held weakly and the third is
        /// untranslated detail text.
        /// </summary>
        public ReferenceRowValidationFailsVAL1627(string parameter0, object parameter1, string parameter2)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.ReferenceRowValidationFailsVAL1627, null)
        {
            // For example, passing "Rand A" gives Data {"Rand A"} and keName "Rand A".
            this.Data = new object[] { parameter0 };
            this.keName = parameter0;
            this.Title = "Reference row validation failed";
            this.CanBeSuppressed = false;
            // The weak reference does not keep the object alive.
            this.TechnicObject = new System.WeakReference<object>(parameter1);
            this.NotTranslated = parameter2;
        }

        /// <summary>
        /// This overload takes several detail strings and otherwise stores the same values.
        /// </summary>
        public ReferenceRowValidationFailsVAL1627(string parameter0, object parameter1, System.Collections.Generic.IEnumerable<string> notTranslated)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.ReferenceRowValidationFailsVAL1627, null)
        {
            this.Data = new object[] { parameter0 };
            this.keName = parameter0;
            this.Title = "Reference row validation failed";
            this.CanBeSuppressed = false;
            this.TechnicObject = new System.WeakReference<object>(parameter1);
            // The array is a snapshot of the sequence, taken once.
            this.NotTranslatedArray = notTranslated.ToArray();
        }

        /// <summary>
        /// A typed copy of the element name. This name appears in the same form in
        /// RowRangeMarksCountDoesntMatchVAL621.
        /// </summary>
        public string keName { get; private set; }
    }

    /// <summary>
    /// Message: "Die Anzahl der Reihen-Bereichsmarkierungen entspricht nicht der Vorgabe. Das Strickelement {0} wird nicht eingesetzt"
    /// </summary>
    public sealed class RowRangeMarksCountDoesntMatchVAL621 : Lanvemex.Components.Infrastructure.EvidenceMessage
    {
        /// <summary>
        /// {0} takes the knitting element name from Data[0].
        /// </summary>
        private const string cMessage = "Die Anzahl der Reihen-Bereichsmarkierungen entspricht nicht der Vorgabe. Das Strickelement {0} wird nicht eingesetzt";
        /// <summary>
        /// This constructor takes only the name, with no technique object or detail text.
        /// </summary>
        public RowRangeMarksCountDoesntMatchVAL621(string parameter0)
           : base(Lanvemex.Components.Infrastructure.EvidenceCategory.Language, ErrorCodes.RowRangeMarksCountDoesntMatchVAL621, null)
        {
            // The name is stored in Data[0] and in keName.
            this.Data = new object[] { parameter0 };
            this.keName = parameter0;
            this.Title = "Row range marks count doesn't match";
            this.CanBeSuppressed = false;
        }

        /// <summary>
        /// A typed copy of the element name.
        /// </summary>
        public string keName { get; private set; }
    }

}
