namespace Lanvemex.Components.Technic
{
    /// <summary>Eine Strukture für die PresserFootRanges.</summary>
    public struct PresserFootRanges
    {
        /// <summary>Deaktivierter Ansaugfußbereich links.</summary>
        public int LeftRangeBeginNic32;

        /// <summary>Deaktivierter Ansaugfußbereich links.</summary>
        public int LeftRangeEndNic32;

        /// <summary>Deaktivierter Ansaugfußbereich rechts.</summary>
        public int RightRangeBeginNic32;

        /// <summary>Deaktivierter Ansaugfußbereich rechts.</summary>
        public int RightRangeEndNic32;
    }
}
