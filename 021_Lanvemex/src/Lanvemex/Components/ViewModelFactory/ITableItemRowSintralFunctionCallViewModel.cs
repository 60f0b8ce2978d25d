namespace Lanvemex.Components.ViewModelFactory
{
    using System;

    using JetBrains.Annotations;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// This interface derives only from ITableItemRefBaseViewModel, yet it declares its own
    /// IsFavorite, IsOverwritable and SortIndex.
    /// </summary>
    public interface ITableItemRowSintralFunctionCallViewModel : ITableItemRefBaseViewModel<ITableItemRefRowSintralFunctionCall>
    {
        /// <summary>
        /// Handlers receive a TableItemRefRowSintralFunctionCallProperties value wrapped in the
        /// generic EventArgs.
        /// </summary>
        event EventHandler<EventArgs<TableItemRefRowSintralFunctionCallProperties>> ItemChanged;

        /// <summary>Gets the color.</summary>
        /// <value>The color.</value>
        [NotNull]
        DataColor ItemColor
        {
            // The [NotNull] attribute applies to both reads and writes, even though the summary
            // says only "Gets".
            get;
            set;
        }

        /// <summary>Gets a value indicating whether this instance is protected.</summary>
        /// <value><c>true</c> if this instance is protected; otherwise, <c>false</c>.</value>
        bool IsFavorite
        {
            get;
            set;
        }

        /// <summary>Gets a value indicating whether this item is overwritable by Cch function.</summary>
        /// <value><c>true</c> if this item is overwritable; otherwise, <c>false</c>.</value>
        bool IsOverwritable
        {
            get;
            set;
        }

        /// <summary>Gets the description.</summary>
        /// <value>The description.</value>
        [NotNull]
        string Description
        {
            // The five string members are all [NotNull], so null is outside the contract for each
            // of them.
            get;
            set;
        }

        /// <summary>Gets the name.</summary>
        /// <value>The name.</value>
        [NotNull]
        string Name
        {
            get;
            set;
        }

        /// <summary>Gets the instruction code.</summary>
        /// <value>The instruction code.</value>
        [NotNull]
        string InstructionCode
        {
            get;
            set;
        }

        /// <summary>Gets the additional instruction.</summary>
        /// <value>The additional instruction.</value>
        [NotNull]
        string AdditionalInstruction
        {
            get;
            set;
        }

        /// <summary>Gets the repeat.</summary>
        /// <value>The repeat.</value>
        [NotNull]
        string Repeat
        {
            // Repeat is held as a string, so its type does not limit it to a numeric range.
            get;
            set;
        }

        /// <summary>
        /// This is a non-nullable enum, so every call always has an execution definition.
        /// </summary>
        SintralExecutionDefinitionType ExecutionDefinition
        {
            get;
            set;
        }

        // ReSharper disable once UnusedMember.Global
        [NotNull]
        ISintralUsedTableKeysData SintralUsedTableKeysData
        {
            // This member is get-only and [NotNull], so the object cannot be replaced through this
            // interface and is never null.
            get;
        }

        // ReSharper disable once UnusedMember.Global
        ushort SortIndex
        {
            // SortIndex is a ushort, so sort positions are limited to 0..65535.
            get;
            set;
        }
    }
}
