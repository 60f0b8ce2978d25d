namespace Lanvemex.Components.Technic.Structures
{
    /// <summary>Eine Strukture für die Gesamtschlitten Daten.</summary>
    public struct GlobalYcDataType
    {
        /// <summary>Wert FZG_TYP.</summary>
        public int Type;

        /// <summary>Entfernungswert UA1.</summary> 
        public int Ua10mm;

        /// <summary>Entfernungswert UB1.</summary>
        public int Ub10mm;

        /// <summary>Breite des Gestells.</summary>
        public int CabinetWidthNic;

        /// <summary>Überhang des ungeschwenkten FZG ohne Fadenführer in Nic.</summary>
        public double OverrunNotSwiveledNic;

        /// <summary>Überhang des geschwenkten FZG mit Fadenführer in Nic.</summary>
        public double OverrunYcSwiveledNic;
    }
}
