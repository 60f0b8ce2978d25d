using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    /// Hilfsklasse zur Kapslung temporärer Daten, die nicht gespeichert werden müssen.
    /// 
    public class SingleShapeCorrection : ILanvemexCloneable<SingleShapeCorrection>
    {
        ///
        /// Initialisiert eine neue Instanz der <see cref="SingleShapeCorrection"/>.
        /// 
        /// <param name="keyValuePair">Zuordnung (Messgröße, Schlüssel) zu <see cref="DimensioningCorrection"/>.</param>
        ///
        public SingleShapeCorrection(KeyValuePair<MeasurementSizeValue<double>, DimensioningCorrection> keyValuePair)
        {
            // KeyValuePair is a struct, so the pair is copied, but the objects it refers to are
            // shared with the caller.
            this.keyValuePair = keyValuePair;
        }

        private KeyValuePair<MeasurementSizeValue<double>, DimensioningCorrection> keyValuePair;

        ///
        /// Delegierter Zugriff auf Instanz der MeasurementSizeValue<double>.
        /// 
        public MeasurementSizeValue<double> SizeValue
        {
            get { return keyValuePair.Key; }
        }

        ///
        /// Delegierter Zugriff auf Instanz der DimensioningCorrection.
        /// 
        public DimensioningCorrection DimensioningCorrection
        {
            get { return keyValuePair.Value; }
        }

        ///
        /// Liefert ein Intanz eines Klone
        /// 
        /// <returns><see cref="SingleShapeCorrection"/>-Instanz</returns>
        ///
        public SingleShapeCorrection LanvemexClone()
        {
            // A null DimensioningCorrection stays null in the clone.
            DimensioningCorrection clone = null;
            if (DimensioningCorrection != null)
            {
                clone = new DimensioningCorrection(DimensioningCorrection.CorrectionInLinearUnit, DimensioningCorrection.CorrectionInStitchUnit);
            }
            // A new MeasurementSizeValue is built so the clone does not share the mutable Value
            // and ValueTop fields. The GUID is copied as is.
            return new SingleShapeCorrection(new KeyValuePair<MeasurementSizeValue<double>, DimensioningCorrection>(new MeasurementSizeValue<double>(SizeValue.ShapeSizeId, SizeValue.Value, SizeValue.ValueTop), clone));
        }
    }
}
