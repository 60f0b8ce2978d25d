namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    ///  Wrappt ein verwendetes measurement oder formula table item
    /// 
    public struct UsedMeasurementOrFormulaReference
    {
        ///
        /// Initialisiert eine neue Instanz der <see cref="UsedMeasurementOrFormulaReference"/>.
        /// 
        /// <param name="isMeasurement">gibt true wieder, wenn es sich um Messgröße </param>
        /// <param name="tableItemKey">Schlüssel des ITableItemBase</param>
        ///
        public UsedMeasurementOrFormulaReference(bool isMeasurement, Key16 tableItemKey)
        {
            // The struct has only one flag. Anything that is not a measurement is treated as a
            // formula.
            IsMeasurement = isMeasurement;
            TableItemKey = tableItemKey;
        }

        /// <summary>
        /// Creates the reference with the item's key given as a number.
        /// </summary>
        public UsedMeasurementOrFormulaReference(bool isMeasurement, int tableItemKey)
            : this(isMeasurement, new Key16((ushort)tableItemKey))
        {
        }

        ///
        /// Schlüssel des ITableItemBase
        /// 
        public Key16 TableItemKey { get; }

        ///
        /// gibt true wieder, wenn es sich um Messgröße handelt
        /// 
        public bool IsMeasurement { get; }

        ///
        /// gibt true wieder, wenn es sich um Formula handelt
        /// 
        public bool IsFormula { get { return !IsMeasurement; } }
    }
}
