using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    /// Ein System aca A-Koordinatenvektor und ein gesonderter P- bzw. z-Wert
    /// 
    /// <typeparam name="T">double oder int</typeparam>
    ///
    public class MeasurementSizeValue<T> where T : struct
    {
        ///
        /// Initialisiert eine neue Instanz der <see cref="MeasurementSizeValue{T}"/>.
        /// 
        /// <param name="shapeSizeId">Bezug zum ShapeSizeId</param>
        /// <param name="value">Mittelpunkt in A-Koordinaten</param>
        /// <param name="valueTop">Mittelpunkt in P-Richtung, null wenn kein Lagegetriebeabrichten</param>
        ///
        public MeasurementSizeValue(Guid shapeSizeId, T value, T? valueTop)
        {
            // ValueTop stays null when there is no top value. Value is always set.
            ShapeSizeId = shapeSizeId;
            Value = value;
            ValueTop = valueTop;
        }

        ///
        /// Bezug zum ShapeSizeId
        /// 
        public Guid ShapeSizeId { get; private set; }

        ///
        /// Mittelpunkt in  A-Koordinaten
        /// 
        public T Value;

        ///
        /// Mittelpunkt in P-Richtung, null wenn kein Lagegetriebeabrichten
        /// 
        // ReSharper disable once InconsistentNaming
        public T? ValueTop;
    }
}
