using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the main-repository for each specific table instance.
    /// </summary>
    public interface ITableRepository<TTable, TItem> : IRepository<TItem>
        where TTable : ITable
        where TItem : ITableRepositoryItem
    {
        //// events ////
        /// <summary>
        /// Occurs when item changed.
        /// </summary>
        event EventHandler<EventArgs<TItem>> ItemChanged;

        //// properties ////
        /// <summary>
        /// Die zu verwaltende Tabelle.
        /// </summary>
        TTable DataTable { get; set; }

        /// <summary>
        /// Gets the tabletype for the current tablerepository instance.
        /// </summary>
        TableKind TableKind { get; }

        //// methods ////
        /// <summary>
        /// Erstellt einen neuen Eintrag auf Hauptelemente-Niveau
        /// </summary>
        [CanBeNull]
        TItem AddMainItem(Key16 referenceKey = default(Key16));

        /// <summary>
        /// Adds a sub item below mainItem. forcedSubNumber defaults to 0 when omitted, and a caller
        /// can pass another value to request a specific sub number. The result can be null, so
        /// callers must check whether an item was created.
        /// </summary>
        [CanBeNull]
        TItem AddSubItemToItem(TItem mainItem, UInt16 forcedSubNumber = 0);

        /// <summary>
        /// Returns the main item that owns subItem. The result can be null, so callers must check
        /// it before using it.
        /// </summary>
        [CanBeNull]
        TItem GetMainItemOfItem(TItem subItem);

        /// <summary>
        /// Gibt die Datenstrukur als eine Liste von Hauptelementen zurück
        /// </summary>
        IEnumerable<TItem> GetMainItems();

        /// <summary>
        /// Gibt alle Unterelemente der verwendeten Tabelle zurück
        /// </summary>
        IEnumerable<TItem> GetSubItems();

        /// <summary>
        /// Returns only the sub items that belong to mainItem, unlike GetSubItems, which returns
        /// the sub items of the whole table.
        /// </summary>
        IEnumerable<TItem> GetSubItemsOfMainItem(TItem mainItem);

	    /// <summary>
	    /// Removes the given item. No result is returned, so callers cannot learn from this
	    /// overload whether anything was removed.
	    /// </summary>
	    void RemoveItem(TItem item);
        /// <summary>
        /// Removes the item with this key. The bool result lets callers tell whether the removal
        /// took place.
        /// </summary>
        bool RemoveItem(Key16 key);
	
    }
}
