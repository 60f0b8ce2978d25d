using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    /// Hilfestruktur um <see cref="ITableItemBaseRw"/> zu manipulieren
    /// 
    public struct ChangeSet
    {
        ///
        /// Das zu setzende Property
        /// 
        public Enum Property;

        ///
        /// Der ursprünglich vorhandene Wert
        /// 
        public object OldValue;

        ///
        /// Der neu vorhandene Wert
        /// 
        public object NewValue;

        ///
        /// Delegate, der das Setzen das der des Sets übernimmt
        /// 
        public Action<ITableItemBaseRw, object> SetData { get; set; }
    }
}
