namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    ///  Beschreibt eine konkrete Messgröße zu einer abstrakten Messgröße
    /// 
    public class ConcreteDimension
    {
        ///
        /// Gibt den Defaultwert für <see cref="Factor"/> zurück
        /// 
        public static double DefaultFactorValue { get { return 1d; } }

        // ReSharper disable RedundantDefaultFieldInitializer
        ///
        /// Bestandteil der abstrakten Messgröße
        /// 
        private readonly StartEndPoint startEndPair = default(StartEndPoint);

        ///
        /// Sollwert der Messgröße entspricht dem Sollwert der abstrakten Messgröße * Factor + Offset.
        /// 
        private double factorValue = default(double);
        // ReSharper restore RedundantDefaultFieldInitializer

        ///
        /// Sollwert der Messgröße entspricht dem Sollwert der abstrakten Messgröße * Factor + Offset.
        /// 
        public double Factor
        {
            // Factor has no guard. A value of 0 makes the target value equal to Offset alone. For
            // example, a base of 40 with factor 1.5 and offset 2 gives 62.
            get { return factorValue; }
            set { factorValue = value; }
        }

        ///
        /// Sollwert der Messgröße entspricht dem Sollwert der abstrakten Messgröße * Factor + Offset.
        /// 
        public double Offset { get; set; }

        ///
        /// Bestandteil der abstrakten Messgröße
        /// 
        public StartEndPoint StartEndPair
        {
            get
            {
                return startEndPair;
            }
        }

        ///
        /// Prüft ob die Messgrössen auf dem selben Maß basieren
        /// <param name="gp1">gp1 einer abstrakte Messgröße</param>
        /// <param name="gp2">gp2 einer abstrakte Messgröße</param>
        /// <returns>true if gp1 und gp2 auf dem selben Maß beruht, sonst false</returns>
        ///
        public bool IsSameDimension(Key16 gp1, Key16 gp2)
        {
            // The comparison ignores direction: the pair (A,B) matches both (gp1=A, gp2=B) and
            // (gp1=B, gp2=A). Only the Key values are compared.
            if (((StartEndPair.Start.Key == gp1.Key) && (StartEndPair.End.Key == gp2.Key)) ||
                ((StartEndPair.Start.Key == gp2.Key) && (StartEndPair.End.Key == gp1.Key)))
            {
                return true;
            }
            return false;
        }

        ///
        /// Initialisiert eine neue Instanz der <see cref="ConcreteDimension"/>.
        /// 
        /// <param name="startEndPoint">Abstrakte Messgröße</param>
        /// <param name="offset">Der an den Sollwert anzuhängende Offset der Messgröße </param>
        /// <param name="factor">Der Sollwert mit dem der Sollwert der abstrakte Messgröße </param>
        public ConcreteDimension(StartEndPoint startEndPoint, double offset, double factor = 1d)
        {
            // startEndPair is readonly and assigned only here. The pair of a ConcreteDimension
            // never changes after construction.
            startEndPair = startEndPoint;
            Offset = offset;
            // The default of 1 matches DefaultFactorValue. With a factor of 1, only Offset shifts
            // the target value.
            Factor = factor;
        }
    }
}
