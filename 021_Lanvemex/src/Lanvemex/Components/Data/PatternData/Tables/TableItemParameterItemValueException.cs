using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    /// Ausnahme für fehlende Tabellenparameter
    /// 
    public sealed class TableItemParameterItemValueException : Exception
    {
        ///
        /// Initialisiert eine neue Instanz der <see cref="TableItemParameterItemValueException"/>.
        /// 
        /// <param name="kind">Fehlerbetroffener Tabellentyp</param>
        /// <param name="propertyName">Fehlerbetroffenes Propertyelement</param>
        ///
        public TableItemParameterItemValueException(TableKind kind, string propertyName)
        {
            // The base Exception gets no message. Handlers have to read Kind and PropertyName to
            // describe the failure.
            Kind = kind;
            PropertyName = propertyName;
        }

        ///
        /// Fehlerbetroffener Tabellentyp
        /// 
        public TableKind Kind { get; private set; }

        ///
        /// Fehlerbetroffenes Propertyelement
        /// 
        public string PropertyName { get; private set; }
    }
}
