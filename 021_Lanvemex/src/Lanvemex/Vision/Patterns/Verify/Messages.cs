/*
 * Defines the sealed messages that pattern and module verification reports, one class per finding.
 * Each constructor passes the shared ModuleVerifyMessage.Id and one rule or sub-rule constant to
 * the EvidenceMessage base. It then fills Invariant from its own Template, sets Code to a
 * MessageKeys entry and sets IsValid: false for errors, true for the two messages marked as
 * warnings. Constructors that take a Guid, color, kind, value, needle range mark or count keep
 * that argument in a property with a private setter, so it cannot change after construction. The
 * three yarn carrier messages also keep the carrier table through a weak Source and record either
 * one ColorStyle or a Styles array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using static Lanvemex.ImageLibrary;

namespace Lanvemex.Vision.Patterns.Verify
{
    /// <summary>
    /// Error under sub-rule SR13 when the chosen knitting element has no 'alle Nadeln' variant. The
    /// constructor takes no arguments, so every instance carries the same German text and the same
    /// key.
    /// </summary>
    public sealed class TechnikcompatibilitätVerletzt : EvidenceMessage
    {
        private const string Template = @"Das ausgewählte Strickelement für YG-Home enthält keine Variante für die Stricktechnik 'alle Nadeln'!
Wählen Sie die gewünschte Variante aus und starten Sie die Technikbearbeitung erneut";

        /// <inheritdoc />
        public TechnikcompatibilitätVerletzt() : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR13_TechniqueCompatible, default)
        {
            // string.Format with no arguments returns the template unchanged, because the template
            // has no placeholders. Any brace added to this text would have to be doubled, or the
            // call throws FormatException.
            Invariant = string.Format(Template);
            Code = MessageKeys.TechnikcompatibilitätVerletzt;
            IsValid = false;
        }
    }

    /// <summary>
    /// Error under rule R33 for a knitting element that fails the compatibility check. The
    /// element's Guid is formatted into the text and also kept in Substitude for callers that need
    /// the identifier rather than the string.
    /// </summary>
    public sealed class StrickelementVerletzt : EvidenceMessage
    {
        private const string Template = @"M1plus module {0} not supported";

        public Guid Substitude { get; private set; }

        /// <inheritdoc />
        public StrickelementVerletzt (Guid substitude) : base(ModuleVerifyMessage.Id, ModulePatternRule.R33_CompatibleKnittingElement, default)
        {
            // A Guid in {0} is written in its default hyphenated form of 32 hex digits, which
            // gives a text of the form 'M1plus module xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx not
            // supported'.
            Invariant = string.Format(Template, substitude);
            Substitude = substitude;
            Code = MessageKeys.StrickelementVerletzt;
            IsValid = false;
        }
    }

    /// <summary>
    /// Error under rule R18 for a yarn carrier color that is missing from the yarn carrier table.
    /// The two constructors build the same text and key and differ only in whether a single
    /// ColorStyle or a Styles array is recorded.
    /// </summary>
    public sealed class FadenführerfarbeKorrigiert : EvidenceMessage
    {
        /// <summary>
        /// The template uses only {1}. Callers of string.Format pass null for the unused {0} slot
        /// so that the color number lands in {1}.
        /// </summary>
        private const string Template = @"Yarn carrier color {1} is not defined in the yarn carrier table";

        public ushort MainColor { get; private set; }

        /// <inheritdoc />
        public FadenführerfarbeKorrigiert (ushort first, object yarnCarriers, string color) : base(ModuleVerifyMessage.Id, ModulePatternRule.R18_CorrectYarnCarrierTable, default)
        {
            // With first = 5 this yields 'Yarn carrier color 5 is not defined in the yarn carrier
            // table'. The leading null fills nothing, because {0} does not appear in the template.
            Invariant = string.Format(Template, null, first);
            MainColor = first;
            Code = MessageKeys.FadenführerfarbeKorrigiert;
            IsValid = false;
            // The weak reference lets the message point at the carrier table without keeping it
            // alive. Readers must call TryGetTarget and handle the case where the table has
            // already been collected.
            Source = new WeakReference<object>(yarnCarriers);
            // The single-color overload sets only ColorStyle and leaves Styles as the base class
            // initialises it.
            ColorStyle = color;
        }

        /// <summary>
        /// Overload for several colors. It sets Styles instead of ColorStyle and otherwise produces
        /// the same Invariant, Code, IsValid and Source as the single-color overload.
        /// </summary>
        public FadenführerfarbeKorrigiert (ushort first, object yarnCarriers, IEnumerable<string> colors) : base(ModuleVerifyMessage.Id, ModulePatternRule.R18_CorrectYarnCarrierTable, default)
        {
            Invariant = string.Format(Template, null, first);
            MainColor = first;
            Code = MessageKeys.FadenführerfarbeKorrigiert;
            IsValid = false;
            Source = new WeakReference<object>(yarnCarriers);
            // ToArray enumerates colors once, right here, and stores a copy, so later changes to
            // the caller's collection do not reach Styles. A null colors throws
            // ArgumentNullException after the earlier properties are set, and the message is never
            // returned.
            Styles = colors.ToArray();
        }
    }

    /// <summary>
    /// Error under rule R19 when the carrier knitting with the given color has differing start
    /// conditions. It is built the same way as FadenführerfarbeKorrigiert: the color goes into {1},
    /// the table is held weakly, and one or several styles are kept.
    /// </summary>
    public sealed class EintragsbedingungKorrigiert : EvidenceMessage
    {
        private const string Template = @"The yarn carrier knitting with color {1} has different start knitting conditions";

        public ushort MainColor { get; private set; }

        /// <inheritdoc />
        public EintragsbedingungKorrigiert (ushort first, object yarnCarriers, string color) : base(ModuleVerifyMessage.Id, ModulePatternRule.R19_CorrectKnitStart, default)
        {
            // With first = 12 the text reads 'The yarn carrier knitting with color 12 has
            // different start knitting conditions'. The null argument only occupies the {0} slot.
            Invariant = string.Format(Template, null, first);
            MainColor = first;
            Code = MessageKeys.EintragsbedingungKorrigiert;
            IsValid = false;
            Source = new WeakReference<object>(yarnCarriers);
            ColorStyle = color;
        }

        public EintragsbedingungKorrigiert (ushort first, object yarnCarriers, IEnumerable<string> colors) : base(ModuleVerifyMessage.Id, ModulePatternRule.R19_CorrectKnitStart, default)
        {
            Invariant = string.Format(Template, null, first);
            MainColor = first;
            Code = MessageKeys.EintragsbedingungKorrigiert;
            IsValid = false;
            Source = new WeakReference<object>(yarnCarriers);
            // As in the other several-color overloads, the sequence is copied here, so a lazily
            // built query over colors is evaluated once, at construction time.
            Styles = colors.ToArray();
        }
    }

    /// <summary>
    /// Counterpart for knitting-out conditions under rule R20. It has the same constructor pair,
    /// the same handling of the null {0} slot and the same weak Source as the start-condition
    /// message.
    /// </summary>
    public sealed class AustragsbedingungKorrigiert : EvidenceMessage
    {
        private const string Template = @"The yarn carrier knitting with color {1} had different knitting out conditions before";

        public ushort MainColor { get; private set; }

        /// <inheritdoc />
        public AustragsbedingungKorrigiert (ushort first, object yarnCarriers, string color) : base(ModuleVerifyMessage.Id, ModulePatternRule.R20_CorrectKnitEnd, default)
        {
            // With first = 3 this gives 'The yarn carrier knitting with color 3 had different
            // knitting out conditions before'.
            Invariant = string.Format(Template, null, first);
            MainColor = first;
            Code = MessageKeys.AustragsbedingungKorrigiert;
            IsValid = false;
            Source = new WeakReference<object>(yarnCarriers);
            ColorStyle = color;
        }

        public AustragsbedingungKorrigiert (ushort first, object yarnCarriers, IEnumerable<string> colors) : base(ModuleVerifyMessage.Id, ModulePatternRule.R20_CorrectKnitEnd, default)
        {
            Invariant = string.Format(Template, null, first);
            MainColor = first;
            Code = MessageKeys.AustragsbedingungKorrigiert;
            IsValid = false;
            Source = new WeakReference<object>(yarnCarriers);
            Styles = colors.ToArray();
        }
    }

    /// <summary>
    /// Error under sub-rule SR29 when a referenced jacquard element is missing. The Guid is both
    /// shown in the text and kept in Id.
    /// </summary>
    public sealed class JacquardelementNichtVorhanden : EvidenceMessage
    {
        private const string Template = @"There is no jacquard element defined: {0}";

        public Guid Id { get; private set; }

        /// <inheritdoc />
        public JacquardelementNichtVorhanden (Guid id) : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR29_JacquardElement, default)
        {
            Invariant = string.Format(Template, id);
            Id = id;
            Code = MessageKeys.JacquardelementNichtVorhanden;
            IsValid = false;
        }
    }

    /// <summary>
    /// Uses the same template and the same MessageKeys entry as StrickelementVerletzt, but reports
    /// under sub-rule SR29 instead of rule R33. Only the rule passed to the base separates the two.
    /// </summary>
    public sealed class StrickelementErsetzt : EvidenceMessage
    {
        private const string Template = @"M1plus module {0} not supported";

        public Guid Substitude { get; private set; }

        /// <inheritdoc />
        public StrickelementErsetzt (Guid substitude) : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR29_JacquardElement, default)
        {
            Invariant = string.Format(Template, substitude);
            Substitude = substitude;
            // This key is shared with StrickelementVerletzt and NetzenderelementErsetzt, so
            // anything that looks messages up by Code alone treats all three alike.
            Code = MessageKeys.StrickelementVerletzt;
            IsValid = false;
        }
    }

    /// <summary>
    /// Error under SR34 when the selected jacquard element has no variant for the '1x1' technique.
    /// The text is fixed German and takes no arguments.
    /// </summary>
    public sealed class ModulVerletztEinlagigenStrickelement1x1 : EvidenceMessage
    {
        private const string Template = @"Das ausgewählte Jacquardelement enthält keine Variante für die Stricktechnik '1x1'";

        /// <inheritdoc />
        public ModulVerletztEinlagigenStrickelement1x1 () : base(ModuleVerifyMessage.Id, ModulePatternRule.SR34_LayerCountMatches, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.ModulVerletztEinlagigenStrickelement1x1;
            IsValid = false;
        }
    }

    /// <summary>
    /// Error under SR35 when the selected jacquard element has no 'alle Nadeln' variant. It mirrors
    /// TechnikcompatibilitätVerletzt but uses a different rule and key.
    /// </summary>
    public sealed class ModulVerletztBeidseitigerTechnikEinlagigmJacquard : EvidenceMessage
    {
        private const string Template = @"Das ausgewählte Jacquardelement enthält keine Variante für die Stricktechnik 'alle Nadeln'";

        /// <inheritdoc />
        public ModulVerletztBeidseitigerTechnikEinlagigmJacquard () : base(ModuleVerifyMessage.Id, ModulePatternRule.SR35_TechniqueDoubleLayeredRequiresCompatibleModule, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.ModulVerletztBeidseitigerTechnikEinlagigmJacquard;
            IsValid = false;
        }
    }

    /// <summary>
    /// Error under rule R40 when no tile is found in the jacquard element for the chosen jacquard.
    /// </summary>
    public sealed class ModulVerletztKeineKachelImModul : EvidenceMessage
    {
        private const string Template = @"Keine Kachel im Jacquardelement für ausgewählten Jacquard gefunden";

        /// <inheritdoc />
        public ModulVerletztKeineKachelImModul () : base(ModuleVerifyMessage.Id, ModulePatternRule.R40_AtLeastOnePattern, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.ModulVerletztKeineKachelImModul;
            IsValid = false;
        }
    }

    /// <summary>
    /// This and the next two messages all report under rule R36 and keep the element Guid in Id.
    /// They differ only in template and key, so filtering by rule groups missing, wrong-type and
    /// bad-variant elements together.
    /// </summary>
    public sealed class StrickelementNichtVorhanden : EvidenceMessage
    {
        private const string Template = @"Knitting element {0} cannot be found";

        public Guid Id { get; private set; }

        /// <inheritdoc />
        public StrickelementNichtVorhanden (Guid id) : base(ModuleVerifyMessage.Id, ModulePatternRule.R36_ListedInTechniqueTable, default)
        {
            Invariant = string.Format(Template, id);
            Id = id;
            Code = MessageKeys.StrickelementNichtVorhanden;
            IsValid = false;
        }
    }

    public sealed class StrickelementUngültigerTyp : EvidenceMessage
    {
        private const string Template = @"Knitting element {0} has invalid type";

        /// <summary>
        /// The Guid is stored as given. Nothing here checks it, so an empty Guid is formatted like
        /// any other value.
        /// </summary>
        public Guid Id { get; private set; }

        /// <inheritdoc />
        public StrickelementUngültigerTyp (Guid id) : base(ModuleVerifyMessage.Id, ModulePatternRule.R36_ListedInTechniqueTable, default)
        {
            Invariant = string.Format(Template, id);
            Id = id;
            Code = MessageKeys.StrickelementUngültigerTyp;
            IsValid = false;
        }
    }

    /// <summary>
    /// Reported when the element exists and has a usable type, but its selected variant is
    /// rejected. It still belongs under rule R36.
    /// </summary>
    public sealed class StrickelementUngültigeVariantenauswahl : EvidenceMessage
    {
        private const string Template = @"Knitting element {0} has invalid variant selection";

        public Guid Id { get; private set; }

        /// <inheritdoc />
        public StrickelementUngültigeVariantenauswahl (Guid id) : base(ModuleVerifyMessage.Id, ModulePatternRule.R36_ListedInTechniqueTable, default)
        {
            Invariant = string.Format(Template, id);
            Id = id;
            Code = MessageKeys.StrickelementUngültigeVariantenauswahl;
            IsValid = false;
        }
    }

    /// <summary>
    /// Error under rule R37 for an element that may only be used at size 1x1. The Guid fills {0}.
    /// </summary>
    public sealed class StrickelementNurEinlagigUndEinseitig : EvidenceMessage
    {
        private const string Template = @"Knitting element {0} can only be size 1x1";

        public Guid Id { get; private set; }

        /// <inheritdoc />
        public StrickelementNurEinlagigUndEinseitig (Guid id) : base(ModuleVerifyMessage.Id, ModulePatternRule.R37_OneLayeredModulesOnlyNarrow1x1, default)
        {
            Invariant = string.Format(Template, id);
            Id = id;
            Code = MessageKeys.StrickelementNurEinlagigUndEinseitig;
            IsValid = false;
        }
    }

    /// <summary>
    /// Error under sub-rule SR51 for a setup value that cannot be imported. The kind and value are
    /// formatted into {0} and {1} and kept as given.
    /// </summary>
    public sealed class FalscherSetupwertImportiert : EvidenceMessage
    {
        private const string Template = @"Invalid setup value: Item of kind {0} cannot be imported, Value: {1}";

        public string Kind { get; private set; }

        public string Value { get; private set; }

        /// <inheritdoc />
        public FalscherSetupwertImportiert (string kind, string value) : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR51_Information, default)
        {
            // string.Format writes a null kind or value as an empty string instead of throwing.
            // For example, kind 'Speed' with value 'x' gives 'Invalid setup value: Item of kind
            // Speed cannot be imported, Value: x'.
            Invariant = string.Format(Template, kind, value);
            Kind = kind;
            Value = value;
            Code = MessageKeys.FalscherSetupwertImportiert;
            IsValid = false;
        }
    }

    /// <summary>
    /// Error under SR44 when the pattern has no selection. It uses the ErrorCode65 key, which
    /// KeineMusterselektionErrorCodeNetzende also uses with the same text under SR48.
    /// </summary>
    public sealed class KeineMusterselektion : EvidenceMessage
    {
        private const string Template = @"Keine Selektion im Muster";

        /// <inheritdoc />
        public KeineMusterselektion () : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR44_Valid, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.KeineMusterselektionErrorCode65;
            IsValid = false;
        }
    }

    /// <summary>
    /// Error under SR44 when no area is found to extend a jacquard into. It has its own ErrorCode46
    /// key.
    /// </summary>
    public sealed class KeineMusterselektionErrorCode46 : EvidenceMessage
    {
        private const string Template = @"Kein Bereich gefunden, um Jacquard zu erweitern";

        /// <inheritdoc />
        public KeineMusterselektionErrorCode46 () : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR44_Valid, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.KeineMusterselektionErrorCode46;
            IsValid = false;
        }
    }

    /// <summary>
    /// Error under SR44 when the search area contains no jacquard.
    /// KeineMusterselektionErrorCode6New produces the same text and key.
    /// </summary>
    public sealed class KeineMusterselektionErrorCode47 : EvidenceMessage
    {
        private const string Template = @"Im Suchbereich ist kein Jacquard vorhanden";

        /// <inheritdoc />
        public KeineMusterselektionErrorCode47 () : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR44_Valid, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.KeineMusterselektionErrorCode47;
            IsValid = false;
        }
    }

    /// <summary>
    /// Error under sub-rule SR70 when a referenced net transition element is missing. The Guid is
    /// kept in Id.
    /// </summary>
    public sealed class NetzenderelementNichtVorhanden : EvidenceMessage
    {
        private const string Template = @"There is no net transition element defined: {0}";

        public Guid Id { get; private set; }

        /// <inheritdoc />
        public NetzenderelementNichtVorhanden (Guid id) : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR70_NetTransitionElement, default)
        {
            Invariant = string.Format(Template, id);
            Id = id;
            Code = MessageKeys.NetzenderelementNichtVorhanden;
            IsValid = false;
        }
    }

    /// <summary>
    /// Same template and StrickelementVerletzt key as StrickelementErsetzt, also under SR29.
    /// Instances of the two classes therefore carry identical Invariant and Code for the same Guid.
    /// </summary>
    public sealed class NetzenderelementErsetzt : EvidenceMessage
    {
        private const string Template = @"M1plus module {0} not supported";

        public Guid Substitude { get; private set; }

        /// <inheritdoc />
        public NetzenderelementErsetzt (Guid substitude) : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR29_JacquardElement, default)
        {
            Invariant = string.Format(Template, substitude);
            Substitude = substitude;
            Code = MessageKeys.StrickelementVerletzt;
            IsValid = false;
        }
    }

    /// <summary>
    /// Net transition counterpart of ModulVerletztEinlagigenStrickelement1x1. It reports under
    /// sub-rule SR34 with its own key.
    /// </summary>
    public sealed class NetzenderelementVerletztEinlagigenStrickelement1x1 : EvidenceMessage
    {
        private const string Template = @"Der ausgewählte Netzübergang enthält keine Variante für die Stricktechnik '1x1'";

        /// <inheritdoc />
        public NetzenderelementVerletztEinlagigenStrickelement1x1 () : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR34_LayerCountMatches, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.NetzenderelementVerletztEinlagigenStrickelement1x1;
            IsValid = false;
        }
    }

    /// <summary>
    /// Net transition counterpart of the 'alle Nadeln' jacquard message, reported under sub-rule
    /// SR35.
    /// </summary>
    public sealed class NetzenderelementVerletztBeidseitigerTechnikEinlagigmJacquard : EvidenceMessage
    {
        private const string Template = @"Der ausgewählte Netzübergang enthält keine Variante für die Stricktechnik 'alle Nadeln'";

        /// <inheritdoc />
        public NetzenderelementVerletztBeidseitigerTechnikEinlagigmJacquard () : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR35_TechniqueDoubleLayeredRequiresCompatibleModule, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.NetzenderelementVerletztBeidseitigerTechnikEinlagigmJacquard;
            IsValid = false;
        }
    }

    /// <summary>
    /// Reported under sub-rule SR46 when the selected net transition module contains no tile. The
    /// jacquard version of this message uses rule R40 instead.
    /// </summary>
    public sealed class NetzenderelementVerletztKeineKachelImModul : EvidenceMessage
    {
        private const string Template = @"Keine Kachel im ausgewählten Modul gefunden";

        /// <inheritdoc />
        public NetzenderelementVerletztKeineKachelImModul () : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR46_AtLeastOnePattern, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.NetzenderelementVerletztKeineKachelImModul;
            IsValid = false;
        }
    }

    /// <summary>
    /// Same text and same ErrorCode47 key as KeineMusterselektionErrorCode47 under SR44. Once
    /// built, the two differ only in their runtime type.
    /// </summary>
    public sealed class KeineMusterselektionErrorCode6New : EvidenceMessage
    {
        private const string Template = @"Im Suchbereich ist kein Jacquard vorhanden";

        /// <inheritdoc />
        public KeineMusterselektionErrorCode6New () : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR44_Valid, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.KeineMusterselektionErrorCode47;
            IsValid = false;
        }
    }

    /// <summary>
    /// Error under sub-rule SR53 when no net end areas are found for net jacquards, so the apply
    /// step cannot proceed.
    /// </summary>
    public sealed class MoeglicheNetzendeBereicheNichtGefunden : EvidenceMessage
    {
        private const string Template = @"Keine Netzende-Bereiche für Netzjacquards gefunden";

        /// <inheritdoc />
        public MoeglicheNetzendeBereicheNichtGefunden () : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR53_ApplyPossible, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.MoeglicheNetzendeBereicheNichtGefunden;
            IsValid = false;
        }
    }

    /// <summary>
    /// Error under sub-rule SR48 when no net end module is selected.
    /// </summary>
    public sealed class KeineNetzendemodulAusgewaehlt : EvidenceMessage
    {
        private const string Template = @"Kein Netzendemodul ausgewählt";

        /// <inheritdoc />
        public KeineNetzendemodulAusgewaehlt () : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR48_SelectedModuleValid, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.KeineNetzendemodulAusgewaehlt;
            IsValid = false;
        }
    }

    /// <summary>
    /// Same text and ErrorCode65 key as KeineMusterselektion, but reported under SR48, the sub-rule
    /// of the net end module selection.
    /// </summary>
    public sealed class KeineMusterselektionErrorCodeNetzende : EvidenceMessage
    {
        private const string Template = @"Keine Selektion im Muster";

        /// <inheritdoc />
        public KeineMusterselektionErrorCodeNetzende () : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR48_SelectedModuleValid, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.KeineMusterselektionErrorCode65;
            IsValid = false;
        }
    }

    /// <summary>
    /// Reported under sub-rule SR27 when the clamp and cut positions of the selected machine differ
    /// from those in the pattern. It is flagged as an error, unlike the two SR27 messages that
    /// follow.
    /// </summary>
    public sealed class KbSschneidstellenunterschiede : EvidenceMessage
    {
        private const string Template = @"Die Maschinenattribute (Klemm-/Schneidstellen) von der ausgewählten Maschine stimmen nicht mit dem Muster überein. Bitte korrigieren Sie bei Bedarf diese Einstellung.";

        /// <inheritdoc />
        public KbSschneidstellenunterschiede () : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR27_AdvanceToMachines, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.KbSschneidstellenunterschiede;
            IsValid = false;
        }
    }

    /// <summary>
    /// SR27 notice that the Sintral functions in use were updated. The text takes no arguments.
    /// </summary>
    public sealed class Sinfunc : EvidenceMessage
    {
        private const string Template = @"Die verwendeten Sintralfunktionen wurden aktualisiert, bitte Sintralfunktionen prüfen!";

        /// <inheritdoc />
        public Sinfunc () : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR27_AdvanceToMachines, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.Sinfunc;
            IsValid = true; // warning, not an error.
        }
    }

    /// <summary>
    /// SR27 notice that yarn carrier types not allowed on the changed machine were adjusted. Like
    /// Sinfunc, it reports a change that was already applied rather than a blocking fault.
    /// </summary>
    public sealed class NotAllowedYarnCarrierTypesFoundAndAdjusted : EvidenceMessage
    {
        private const string Template = @"Für die geänderte Maschine wurden nicht zulässige Fadenführertypen angepasst. Bitte Fadenführertypen prüfen!";

        /// <inheritdoc />
        public NotAllowedYarnCarrierTypesFoundAndAdjusted () : base(ModuleVerifyMessage.Id, PatternModuleSubRule.SR27_AdvanceToMachines, default)
        {
            Invariant = string.Format(Template);
            Code = MessageKeys.NotAllowedYarnCarrierTypesFoundAndAdjusted;
            IsValid = true; // warning, not an error.
        }
    }

    /// <summary>
    /// This and the following three messages report rule R72, which concerns needle range marks in
    /// repeat modules. This one flags a mark that is not allowed in a simple repeat module.
    /// </summary>
    public sealed class WrongNeedleRangeMarkCountInSimpleRepeatModul : EvidenceMessage
    {
        private const string Template = @"Invalid NeedleRangeMark in simple repetition modul: {0} is invalid
In simple repetition modules, either RepeatRange1 or RepeatRange2 is allowed";

        public NeedleRangeMark NeedleRangeMark { get; private set; }

        /// <inheritdoc />
        public WrongNeedleRangeMarkCountInSimpleRepeatModul (NeedleRangeMark needleRangeMark) : base(ModuleVerifyMessage.Id, ModulePatternRule.R72_RepeatModulesMustHaveCorrectNeedleRangeMarkTypes, default)
        {
            // The mark is formatted through its ToString. The verbatim template spans two source
            // lines, so Invariant contains the line break that the source file uses between them.
            Invariant = string.Format(Template, needleRangeMark);
            NeedleRangeMark = needleRangeMark;
            Code = MessageKeys.WrongNeedleRangeMarkInSimpleRepeatModul;
            IsValid = false;
        }
    }

    /// <summary>
    /// Variant of the R72 error for complex repeat modules without start and end ranges. Its second
    /// line states the expected pair of marks.
    /// </summary>
    public sealed class WrongNeedleRangeMarkCountInComplexRepeatModul : EvidenceMessage
    {
        private const string Template = @"Invalid NeedleRangeMark in complex repetition modul without start and end ranges: {0} is invalid
In repetition modules with two values of needle range mark, the value must be RepeatRange1 and RepeatRange2";

        public NeedleRangeMark NeedleRangeMark { get; private set; }

        /// <inheritdoc />
        public WrongNeedleRangeMarkCountInComplexRepeatModul (NeedleRangeMark needleRangeMark) : base(ModuleVerifyMessage.Id, ModulePatternRule.R72_RepeatModulesMustHaveCorrectNeedleRangeMarkTypes, default)
        {
            Invariant = string.Format(Template, needleRangeMark);
            NeedleRangeMark = needleRangeMark;
            Code = MessageKeys.WrongNeedleRangeMarkInComplexRepeatModul;
            IsValid = false;
        }
    }

    /// <summary>
    /// Variant of the R72 error reported through the narrow repeat key,
    /// WrongNeedleRangeMarkInNarowRepeatModul. Its text is the complex repeat wording without the
    /// start and end qualifier.
    /// </summary>
    public sealed class WrongNeedleRangeMarkInNarrowRepeatModul : EvidenceMessage
    {
        private const string Template = @"Invalid NeedleRangeMark in complex repetition modul: {0} is invalid
In repetition modules with two values of needle range mark, the value must be RepeatRange1 and RepeatRange2";

        public NeedleRangeMark NeedleRangeMark { get; private set; }

        /// <inheritdoc />
        public WrongNeedleRangeMarkInNarrowRepeatModul (NeedleRangeMark needleRangeMark) : base(ModuleVerifyMessage.Id, ModulePatternRule.R72_RepeatModulesMustHaveCorrectNeedleRangeMarkTypes, default)
        {
            Invariant = string.Format(Template, needleRangeMark);
            NeedleRangeMark = needleRangeMark;
            Code = MessageKeys.WrongNeedleRangeMarkInNarowRepeatModul;
            IsValid = false;
        }
    }

    /// <summary>
    /// R72 error for a repeat module whose number of distinct needle range marks is not accepted.
    /// The count is stored in CountOfNeedelRangeMarks exactly as passed, with no range check here.
    /// </summary>
    public sealed class WrongNeedleRangeMarkCountInRepeatModul : EvidenceMessage
    {
        private const string Template = @"Invalid count of different needle range marks: {0}
In repetition moduls only 1, 2 or 4 different values are allowed.";

        public int CountOfNeedelRangeMarks { get; private set; }

        /// <inheritdoc />
        public WrongNeedleRangeMarkCountInRepeatModul (int count) : base(ModuleVerifyMessage.Id, ModulePatternRule.R72_RepeatModulesMustHaveCorrectNeedleRangeMarkTypes, default)
        {
            // With count = 3 the first line reads 'Invalid count of different needle range marks:
            // 3', followed by the fixed second line listing 1, 2 or 4.
            Invariant = string.Format(Template, count);
            CountOfNeedelRangeMarks = count;
            Code = MessageKeys.WrongNeedleRangeMarkCount;
            IsValid = false;
        }
    }
}
