using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    /// Ausnahme für einen falschen Tabellentyp
    /// 
    public sealed class TableItemParameterItemTypeException : Exception
    {
        ///
        /// Initialisiert eine neue Instanz der <see cref="TableItemParameterItemTypeException"/>.
        /// 
        /// <param name="kind">Der betroffene Tabellentyp</param>
        ///
        public TableItemParameterItemTypeException(TableKind kind)
        {
            // No message is passed to the base Exception, so the affected table type is available
            // only through Kind.
            Kind = kind;
        }

        ///
        /// Der betroffene Tabellentyp
        /// 
        public TableKind Kind { get; private set; }
    }
}
