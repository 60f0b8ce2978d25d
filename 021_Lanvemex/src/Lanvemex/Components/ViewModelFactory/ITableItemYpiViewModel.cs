using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>  ViewModel der <see cref="ITableItemRefYpi"/> Schicht. </summary>
    public interface ITableItemYpiViewModel : ITableItemRefParameterBaseViewModel<ITableItemRefYpi, ITableItemNodeYpiViewModel, ITableItemRefNodeYpi>
    {
        /// <summary> Event auf Eigenschaftsänderungen. </summary>
        event EventHandler<EventArgs<TableItemRefYpiProperties>> ItemChanged;

        /// <summary> Typenbestimmung. </summary>
        TableItemYpiType ItemType { get; set; }

        /// <summary>
        /// Index of the entry. It can be null, so callers must check for a value before using it as
        /// a table index.
        /// </summary>
        [CanBeNull]
        ushort? YpiIndex { get; set; }
    }
}
