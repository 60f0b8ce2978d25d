using System;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for data object to access tables.
    /// </summary>
    [Guid("D5077C2E-A420-46E5-810B-4E2A7D83B7AB")]
    public interface ITableData : IDataContract, ILanvemexCloneable<ITableData>
    {
        /// <summary>
        /// Gets data of multiple tables.
        /// </summary>
        ITable[] Tables { get; }

        /// <summary>
        /// Gets data of all tables as table reference.
        /// </summary>
        ITableRefBase[] TablesRef { get; }

        /// <summary>
        /// Gets the table with a specified kind.
        /// </summary>
        /// <typeparam name="T">Type of the table.</typeparam>
        /// <param name="kind">Kind of the table.</param>
        /// <returns>The table.</returns>
        T TableOf<T>(TableKind kind) where T : ITable;

        /// <summary>
        /// Gets the table reference with a specified kind.
        /// </summary>
        /// <typeparam name="T">Type of the table.</typeparam>
        /// <param name="kind">Kind of the table.</param>
        /// <returns>The table.</returns>
        T TableOfRef<T>(TableKind kind) where T : ITableRefBase;

        /// <summary>
        /// Indicates whether the table with a specified kind exists.
        /// </summary>
        /// <param name="kind">Kind of the table.</param>
        /// <returns>True if the table exists.</returns>
        bool IsExisting(TableKind kind);

        /// <summary>
        /// Removes a table with a specified kind from this instance.
        /// </summary>
        /// <param name="kind">Kind of the table.</param>
        void RemoveTable(TableKind kind);

        /// <summary>
        /// Gets or sets the presenter containing all tables.
        /// </summary>
        ITableDataPresenter Presenter { get; set; }

        /// <summary>
        /// Loads the <see cref="ITableData"/> from a xml node.
        /// </summary>
        /// <param name="node">Node to read from.</param>
        /// <param name="overwriteExisting">Indicates whether the existing data should be overwritten or not.</param>
        /// <returns>True if all data was able to load.</returns>
        bool Load(XElement node, bool overwriteExisting);

        /// <summary>
        /// Loads a template of the tables.
        /// </summary>
        /// <param name="node">Xml node to read from.</param>
        /// <param name="overwriteExisting">Indicates whether the existing data should be overwritten or not.</param>
        /// <param name="gaugeId">Id of the desired gauge.</param>
        /// <returns>True if all data was able to load.</returns>
        bool LoadTemplate(XElement node, bool overwriteExisting, byte gaugeId);

        /// <summary>
        /// Stores the table tree in a temporary storage.
        /// </summary>
        /// <remarks>Data is used for interface interaction.</remarks>
        /// <param name="schema">Schema for storage.</param>
        /// <param name="workingDirectory">Directory for storage.</param>
        void SaveTemporary(IStorageSchema schema, string workingDirectory);

        /// <summary>
        /// Loads a table tree from a temporary storage.
        /// </summary>
        /// <remarks>Data is used for interface interaction.</remarks>
        /// <param name="workingDirectory">Directory for storage.</param>
        /// <returns>True if data was loaded, else false.</returns>
        bool LoadTemporary(string workingDirectory);
    }
}
