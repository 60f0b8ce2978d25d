using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;


namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Specific table.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
    [SuppressMessage("ReSharper", "UsedImplicitlyAttribute")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ITableSpecific : ITable, IEnumerable, ILanvemexCloneable<ITable>
    {
        /// <summary>
        /// Access is not allowed - typesafe contract for writing is implemented.
        /// </summary>
        /// <param name="value">The value to set.</param>
        [Obsolete("Typesafe contract requires typesafe item", true)]
        void Set(ITableItemBaseRw value);
    }
}
