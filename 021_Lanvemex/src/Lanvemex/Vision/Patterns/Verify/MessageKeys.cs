namespace Lanvemex.Vision.Patterns.Verify
{
    /// <summary>
    /// The message group (short sign) of the module verification messages; the value is its name.
    /// </summary>
    public static class ModuleVerifyMessage
    {
        public const string Id = nameof(ModuleVerifyMessage);
    }

    /// <summary>
    /// The sub-rules of a pattern module the verification checks (message ids); each number is the
    /// one in the member's name.
    /// </summary>
    public enum PatternModuleSubRule
    {
        SR13_TechniqueCompatible = 13,
        SR27_AdvanceToMachines = 27,
        SR29_JacquardElement = 29,
        SR34_LayerCountMatches = 34,
        SR35_TechniqueDoubleLayeredRequiresCompatibleModule = 35,
        SR44_Valid = 44,
        SR46_AtLeastOnePattern = 46,
        SR48_SelectedModuleValid = 48,
        SR51_Information = 51,
        SR53_ApplyPossible = 53,
        SR70_NetTransitionElement = 70,
    }

    /// <summary>
    /// The rules of a pattern module the verification checks (message ids); each number is the one
    /// in the member's name.
    /// </summary>
    public enum ModulePatternRule
    {
        R18_CorrectYarnCarrierTable = 18,
        R19_CorrectKnitStart = 19,
        R20_CorrectKnitEnd = 20,
        R33_CompatibleKnittingElement = 33,
        SR34_LayerCountMatches = 34,
        SR35_TechniqueDoubleLayeredRequiresCompatibleModule = 35,
        R36_ListedInTechniqueTable = 36,
        R37_OneLayeredModulesOnlyNarrow1x1 = 37,
        R40_AtLeastOnePattern = 40,
        R72_RepeatModulesMustHaveCorrectNeedleRangeMarkTypes = 72,
    }

    /// <summary>
    /// The keys of the module verification messages.
    /// </summary>
    public enum MessageKeys
    {
        TechnikcompatibilitätVerletzt = 1,
        StrickelementVerletzt,
        FadenführerfarbeKorrigiert,
        EintragsbedingungKorrigiert,
        AustragsbedingungKorrigiert,
        JacquardelementNichtVorhanden,
        ModulVerletztEinlagigenStrickelement1x1,
        ModulVerletztBeidseitigerTechnikEinlagigmJacquard,
        ModulVerletztKeineKachelImModul,
        StrickelementNichtVorhanden,
        StrickelementUngültigerTyp,
        StrickelementUngültigeVariantenauswahl,
        StrickelementNurEinlagigUndEinseitig,
        FalscherSetupwertImportiert,
        KeineMusterselektionErrorCode65,
        KeineMusterselektionErrorCode46,
        KeineMusterselektionErrorCode47,
        NetzenderelementNichtVorhanden,
        NetzenderelementVerletztEinlagigenStrickelement1x1,
        NetzenderelementVerletztBeidseitigerTechnikEinlagigmJacquard,
        NetzenderelementVerletztKeineKachelImModul,
        MoeglicheNetzendeBereicheNichtGefunden,
        KeineNetzendemodulAusgewaehlt,
        KbSschneidstellenunterschiede,
        Sinfunc,
        NotAllowedYarnCarrierTypesFoundAndAdjusted,
        WrongNeedleRangeMarkInSimpleRepeatModul,
        WrongNeedleRangeMarkInComplexRepeatModul,
        WrongNeedleRangeMarkInNarowRepeatModul,
        WrongNeedleRangeMarkCount,
    }
}
