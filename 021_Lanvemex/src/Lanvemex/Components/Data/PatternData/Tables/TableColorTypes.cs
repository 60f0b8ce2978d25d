namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Types of color tables.
    /// </summary>
    public enum TableColorTypes
    {
        /// <summary>
        /// None is 0. These are plain sequential values, not flags, so two color types cannot be
        /// combined.
        /// </summary>
        None = 0,
        YarnColor = 1,
        YarnCarrierColor = 2,
        MagazinColor = 3,
        TechnicColor = 4,
        PlatingColor = 5,
        MultiSystemColor = 6,
        SpecialColor = 7,
        JacquardColor = 8,
        DefinitionColor = 9,
        NeedleData = 10,
        FixedColor = 12,
        AccessoryPlating = 13,
        AccessoryColor = 14,
        ThreadColor = 15,
        AutomaticColor = 16,
        // The colour kinds whose swatches the table colour brush creator draws (one by one in a
        // switch).
        MKColor = 17,
        RGBColor = 18,
        KitchenColor = 19,
        LanvemexColor = 20,
        SEMSCustom = 21,
        SEMSDefault = 22,
        ControlyarnHand = 23,
        Comment = 24,
        // Kinds that the colour selection controls name (added at the end; stored values unchanged).
        Default = 25,
        NotInitialized = 26,
        SystemColor = 27,
        Color = 28,
        Material = 29,
        GlcSimulatedFreeSubColor = 30,
        CollarColor = 31,
        HolodiscColor = 32,
        Chameleon = 33,
        Foundation1 = 34,
        Foundation2 = 35,
        // The sub-system colour rows of the colour parameter table (added at the end).
        SubSystemColor = 36,
        // The colour kinds the colour parameter updater tells apart (added at the end).
        Simulated = 37,
        SimulatedClipArt = 38,
        Transparent = 39,
        Loaded = 40,
        // A colour knitted as a pattern of other colours, whose keys the used-flag check of the
        // grading data collects (added at the end).
        Patterned = 41
    }
}
