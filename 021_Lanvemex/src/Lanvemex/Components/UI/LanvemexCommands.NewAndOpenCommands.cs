using ActiproSoftware.Windows.Controls.Ribbon.Input;

using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>Defines commands provided by the application.</summary>
    public partial class LanvemexCommands
    {
        #region Constants

        /// <summary>New color arrangement command.</summary>
        public static CommandTranslationReference NewColorArrangement =>
            GetReferencedCommand(
                1,
                "New color arrangement",
                () => CreateCommand(
                    "NewColorArrangement",
                    typeof(LanvemexCommands),
                    ("HasModelEditableDrawing", true, "Normal", DrawingState.Editable,  TranslationCommandIds.NewColorArrangementEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewColorArrangementEditableDescription)), 
                    ("HasModelEditableKnitting", false, "Hidden", KnittingState.Editable, TranslationCommandIds.NewColorArrangementEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewColorArrangementEditableDescription))));

        /// <summary>New drawing element command.</summary>
        public static CommandTranslationReference NewDrawingElement =>
            GetReferencedCommand(
                2,
                "New drawing element",
                () => CreateCommand(
                    "NewDrawingElement",
                    typeof(LanvemexCommands),
                    ("HasModelEditableDrawing", true, "Normal", DrawingState.Editable, TranslationCommandIds.NewDrawingElementEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewDrawingElementEditableDescription)), 
                    ("HasModelEditableDrawingOrPattern", false, "Hidden", KnittingState.Editable, TranslationCommandIds.NewDrawingElementEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewDrawingElementEditableDescription))));

        /// <summary>New knitting arrangement command.</summary>
        public static CommandTranslationReference NewKnittingArrangement =>
            GetReferencedCommand(
                3,
                "New knitting arrangement",
                () => CreateCommand(
                    "NewKnittingArrangement",
                    typeof(LanvemexCommands),
                    ("HasModelEditableKnitting", true, "Normal", KnittingState.Editable, TranslationCommandIds.NewKnittingArrangementEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewKnittingArrangementEditableDescription)), 
                    ("HasModelEditableDrawing", false, "Hidden", DrawingState.Editable, TranslationCommandIds.NewKnittingArrangementEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewKnittingArrangementEditableDescription))));

        /// <summary>New knitting element command.</summary>
        public static CommandTranslationReference NewKnittingElement =>
            GetReferencedCommand(4,
                                 "New knitting element",
                                 () => CreateCommand("NewKnittingElement",
                                                     typeof(LanvemexCommands),
                                                     ("HasModelEditableKnitting",
                                                      true,
                                                      "Normal",
                                                      KnittingState.Editable,
                                                      TranslationCommandIds.NewKnittingElementEditable,
                                                      () => TranslationProvider.Instance.GetCommand(
                                                             TranslationCommandIds
                                                                .NewKnittingElementEditableDescription)),
                                                     ("HasModelEditableDrawingOrPattern",
                                                      false,
                                                      "Hidden",
                                                      KnittingState.Editable,
                                                      TranslationCommandIds.NewKnittingElementEditable,
                                                      () => TranslationProvider.Instance.GetCommand(
                                                             TranslationCommandIds
                                                                .NewKnittingElementEditableDescription))));

        /// <summary>New technic element command.</summary>
        public static CommandTranslationReference NewTechnicElement =>
            GetReferencedCommand(
                5,
                "New technic element",
                () => CreateCommand(
                    "NewTechnicElement",
                    typeof(LanvemexCommands),
                    ("HasModelEditableKnitting", true, "Normal", KnittingState.Editable, TranslationCommandIds.NewTechnicElementEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewTechnicElementEditableDescription)), 
                    ("HasModelEditableDrawing", false, "Hidden", DrawingState.Editable, TranslationCommandIds.NewTechnicElementEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewTechnicElementEditableDescription))));

        /// <summary>New pattern command.</summary>
        public static CommandTranslationReference NewPattern =>
            GetReferencedCommand(
                6,
                "New manual pattern",
                () => CreateCommand(
                    "NewPattern",
                    typeof(LanvemexCommands),
                    ("HasModelEditablePattern", true, "Normal", PatternState.Editable, TranslationCommandIds.NewPatternEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewPatternEditableDescription)), 
                    ("HasModelEditableKnitting", false, "Hidden", KnittingState.Editable, TranslationCommandIds.NewPatternEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewPatternEditableDescription))));

        /// <summary>New shape command.</summary>
        public static CommandTranslationReference NewShape =>
            GetReferencedCommand(
                7,
                "New shape",
                () => CreateCommand(
                    "NewShape",
                    typeof(LanvemexCommands),
                    ("HasModelEditableDrawing", true, "Normal", DrawingState.Editable, TranslationCommandIds.NewShapeEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewShapeEditableDescription)), 
                    ("HasModelEditablePattern", false, "Hidden", PatternState.Editable, TranslationCommandIds.NewShapeEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewShapeEditableDescription))));

        /// <summary>New grading shape command.</summary>
        public static CommandTranslationReference NewGradingShape =>
            GetReferencedCommand(
                8,
                "New grading shape",
                () => CreateCommand(
                    "NewGradingShape",
                    typeof(LanvemexCommands),
                    ("HasModelEditablePattern", true, "Normal", PatternState.Editable, TranslationCommandIds.NewGradingShape, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewGradingShapeDescription)), 
                    ("HasModelEditableDrawing", false, "Hidden", DrawingState.Editable, TranslationCommandIds.NewGradingShape, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewGradingShapeDescription))));

        /// <summary>New shape element command.</summary>
        public static CommandTranslationReference NewShapeElement =>
            GetReferencedCommand(
                9,
                "New shape element",
                () => CreateCommand(
                    "NewShapeElement",
                    typeof(LanvemexCommands),
                    ("HasModelEditableDrawing", true, "Normal", DrawingState.Editable, TranslationCommandIds.NewShapeElementEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewShapeElementEditableDescription)), 
                    ("HasModelEditableDrawingOrPattern", false, "Hidden", KnittingState.Editable, TranslationCommandIds.NewShapeElementEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewShapeElementEditableDescription))));

        /// <summary>New window command.</summary>
        public static CommandTranslationReference NewWindow =>
            GetReferencedCommand(
                10,
                "New window",
                () => CreateCommand(
                    "NewWindow",
                    typeof(LanvemexCommands),
                    ("HasModel", true, "Normal", DrawingState.Editable, TranslationCommandIds.NewWindow, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewWindowDescription)), 
                    ("!HasModel", false, "Hidden", DrawingState.Editable, TranslationCommandIds.NewWindow, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.NewWindowDescription))));

        /// <summary>Open command.</summary>
        public static CommandTranslationReference Open =>
            GetReferencedCommand(
                11,
                "Open",
                () => CreateCommand(
                    "Open",
                    typeof(LanvemexCommands),
                    (TranslationCommandIds.Open, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.OpenDescription))));

        /// <summary>Options command.</summary>
        public static CommandTranslationReference Options =>
            GetReferencedCommand(
                12,
                "Options",
                () => CreateCommand(
                    "Options",
                    typeof(LanvemexCommands),
                    (TranslationCommandIds.ApplicationOptions, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.ApplicationOptionsDescription))));

        /// <summary>Paste command.</summary>
        public static CommandTranslationReference Paste =>
            GetReferencedCommand(
                13,
                "Paste",
                () => CreateCommand(
                    "Paste",
                    typeof(LanvemexCommands),
                    ("HasModelEditableCopyBuffer", true, "Normal", null, TranslationCommandIds.PasteEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.PasteEditableDescription)), 
                    ("!HasModelEditableCopyBuffer", false, "Hidden", null, TranslationCommandIds.PasteEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.PasteEditableDescription))));

        /// <summary>Pattern configuration command.</summary>
        public static CommandTranslationReference PatternConfiguration =>
            GetReferencedCommand(
                14,
                "Pattern configuration",
                () => CreateCommand(
                    "PatternConfiguration",
                    typeof(LanvemexCommands),
                    ("HasModelEditablePattern", true, "Normal", PatternState.Editable, TranslationCommandIds.PatternConfigurationEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.PatternConfigurationEditableDescription)), 
                    ("!HasModelEditablePattern", false, "Hidden", null, TranslationCommandIds.PatternConfigurationNonEditable, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.PatternConfigurationNonEditableDescription))));

        /// <summary>Print grading command.</summary>
        public static CommandTranslationReference PrintGradingShape =>
            GetReferencedCommand(
                15,
                "Print grading",
                () => CreateCommand(
                    "PrintGradingShape",
                    typeof(LanvemexCommands),
                    ("HasModelEditableGradingShape", true, "Normal", PatternState.Editable, TranslationCommandIds.Print, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.PrintDescription)), 
                    ("!HasModelEditableGradingShape", false, "Hidden", DrawingState.Editable, TranslationCommandIds.Print, () => TranslationProvider.Instance.GetCommand(TranslationCommandIds.PrintDescription))));

        /// <summary>Select protection Command.</summary>
        public static CommandTranslationReference ProtectSelection =>
            GetReferencedCommand(
                16,
                "Protect selection",
                () => CreateCommand(
                    "ProtectSelection",
                    typeof(LanvemexCommands),
                    ("HasModelEditableSelection && !HasModelRectangularSelection", true, "Normal", KnittingState.Editable, TranslationCommandIds.ProtectSelectionIsolated,
                     () => TranslationProvider.Instance.GetCommand(
                         TranslationCommandIds.ProtectSelectionIsolatedDescription)),
                    ("HasModelRectangularSelection", true, "Normal", DrawingState.Editable, TranslationCommandIds.ProtectSelectionRectangular,
                     () => TranslationProvider
                        .Instance.GetCommand(TranslationCommandIds.ProtectSelectionRectangularDescription)),
                    ("!HasModelEditableSelection && !HasModelRectangularSelection", false, "Hidden", null, TranslationCommandIds.ProtectSelectionNothing,
                     () => TranslationProvider
                        .Instance.GetCommand(TranslationCommandIds.ProtectSelectionNothingDescription))));

        #endregion
    }
}
