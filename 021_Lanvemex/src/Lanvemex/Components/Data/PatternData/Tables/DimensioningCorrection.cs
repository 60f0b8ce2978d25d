namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    /// Hilfsklasse zur Kapslung der Einzelkorrekturwerte, welche zur Laufzeit ( <see cref="ITableRws"/>-related) wird benötigt
    /// 
    public class DimensioningCorrection
    {
        ///
        /// Initialisiert eine neue Instanz der <see cref="DimensioningCorrection"/>.
        /// 
        /// <param name="correctionInLinearUnit">Korrekturfaktor in aktueller Benutzereinheit des Mittelpunkts</param>
        /// <param name="correctionInStitchUnit">Korrekturwert in Maschenanzahl</param>
        ///
        public DimensioningCorrection(double correctionInLinearUnit, int correctionInStitchUnit)
        {
            // Both values are stored as given, with no range check. The linear correction and the
            // stitch correction are not derived from each other.
            CorrectionInLinearUnit = correctionInLinearUnit;
            CorrectionInStitchUnit = correctionInStitchUnit;
        }

        ///
        /// Korrekturfaktor in aktueller Benutzereinheit des Mittelpunkts
        /// 
        public double CorrectionInLinearUnit { get; set; }

        ///
        /// Korrekturwert in Maschenanzahl
        /// 
        public int CorrectionInStitchUnit { get; set; }
    }
}
