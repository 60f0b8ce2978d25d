using System;
using System.ComponentModel;
using System.Windows.Media;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> Schnittstelle, die alle Items einer Tabelle implementieren.  </summary>
    public interface ITableRepositoryItem : IRepositoryItem, ITableItemBaseRw, ILanvemexCloneable<ITableItemBaseRw>, IEquatable<ITableRepositoryItem>
    {
        //// properties ////
        /// <summary>
        /// Get the item of the containing table.
        /// </summary>
        ITableItemBase Item { get; }

        /// <summary>
        /// Colour that marks this item in the display. It is get-only, so changing it means
        /// changing the underlying item; changes made through this interface only reach the stored
        /// data after UpdateDataItem.
        /// </summary>
        Color IndicatorColor { get; }

        /// <summary>
        /// Gets the text to display
        /// </summary>
        string DisplayText { get; }

        /// <summary>
        /// Gets the resource identifier for the icon resource corresponding to this TableItem
        /// </summary>
        string IndicatorIconResource { get; }

        /// <summary>
        /// Gets the direct index of the table item.
        /// </summary>
        ushort DirectIndex { get; }

        /// <summary>
        /// Ist true, wenn dieser Datensatz weitere Unterdefinitionen hat.
        /// </summary>
        bool HasSubItems { get; }

        /// <summary>
        /// Gets the indicator text.
        /// </summary>
        string IndicatorText { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is main item.
        /// </summary>
        bool IsMainItem { get; }

        /// <summary>
        /// Gets the index of a subtable element
        /// </summary>
        ushort? SubIndex { get; set; }

        //// methods ////
        /// <summary> Die Vergleichsmethode </summary>
        int CompareItemsByKey(ITableRepositoryItem item1, ITableRepositoryItem item2);

        /// <summary>
        /// Kopiert die Eigenschaften in den <paramref name="parameter"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void CopyTo(ITableItemBaseRw parameter);

        /// <summary>
        /// Bildet einen neuen <see cref="Key16"/> mit dem angegebenen sub-index.
        /// </summary>
        /// <param name="subIndex">Index of the sub.</param>
        Key16 CreateKey(ushort subIndex);

        /// <summary>
        /// Lädt die Eigenschaften aus der bereitgestellten XML Datenstruktur
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        bool Load(XElement node);

        /// <summary>
        /// Schreibt die Eigenschaften dieser Instanz in den <paramref name="targetNode"/>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        XElement Save(IStorageSchema schema, XElement targetNode);

        /// <summary>
        /// Update the item in the data structure.
        /// </summary>
        void UpdateDataItem();
    }
}
