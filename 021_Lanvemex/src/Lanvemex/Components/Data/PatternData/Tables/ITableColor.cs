/*
 * Declares the color table as an ITable over its read and read-write item types, with one change
 * event added.
 */
using System;
namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Color table.
    /// </summary>
    public interface ITableColor : ITable<ITableItemColor, ITableItemColorRw>
    {
        event EventHandler<EventArgs<Enum>> TableItemChanged;
    }
}
