/*
 * Defines the contract for a Sintral print table item. It is a cloneable, comparable entry holding
 * a colour, favourite and overwritable flags, a description, a sort index, an instruction, a
 * command and an execution definition, with a typed change event.
 */
using JetBrains.Annotations;
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Part of "old" <see cref="ITableItemSintralPrint"/>
    /// </summary>
    public interface ITableItemRefSintralPrint : 
        ITableItemRefBase,
        IDataContractRef,
        IDataContract,
        ILanvemexCloneable<ITableItemRefBase>,
        IComparable
    {
        /// <summary>
        /// Redeclared with new so that cloning returns this narrower item type rather than
        /// ITableItemRefBase.
        /// </summary>
        [NotNull]
        new ITableItemRefSintralPrint LanvemexClone();

        [NotNull]
        DataColor ItemColor { get; set; }

        bool IsFavorite { get; set; }

        bool IsOverwritable { get; set; }

        [NotNull]
        string Description { get; set; }
        ushort SortIndex { get; set; }

        [NotNull]
        string Instruction { get; set; }

        [NotNull]
        string Command { get; set; }

        SintralExecutionDefinitionType ExecutionDefinition { get; set; }
        event EventHandler<EventArgs<TableItemRefSintralPrintProperties>> TableItemChanged;
    } // Interface ITableItemRefSintralPrint
} // nsp
