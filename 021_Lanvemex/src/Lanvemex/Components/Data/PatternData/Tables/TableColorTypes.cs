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
        // Kinds that the colour selection controls name.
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
        // The sub-system colour rows of the colour parameter table.
        SubSystemColor = 36,
        // The colour kinds the colour parameter updater tells apart.
        Simulated = 37,
        SimulatedClipArt = 38,
        Transparent = 39,
        Loaded = 40,
        // A colour knitted as a pattern of other colours, whose keys the used-flag check of the
        // grading data collects.
        Patterned = 41
    }
}
