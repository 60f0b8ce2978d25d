namespace Lanvemex.Components.ViewModelFactory
{
    using System;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Interface for the ViewModel of a <see cref="ITableItemRefNodeTakeDownAuxiliary"/> item in the node dependency list.
    /// </summary>
    public interface ITableItemNodeTakeDownAuxiliaryViewModel : ITableItemNodeBaseViewModel<ITableItemRefNodeTakeDownAuxiliary>
    {
        /// <summary>
        /// Handlers receive a TableItemRefNodeTakeDownAuxiliaryProperties value. Pressure,
        /// RotationSpeed and SystemNumber below are bytes, each limited to 0..255 and each allowed
        /// to be null.
        /// </summary>
        event EventHandler<EventArgs<TableItemRefNodeTakeDownAuxiliaryProperties>> NodeChanged;

        /// <summary>
        /// Gets or sets the WMA pressure value.
        /// </summary>
        /// <value>The WMA pressure value.</value>
        byte? Pressure { get; set; }

        /// <summary>
        /// Gets or sets the rotation speed.
        /// </summary>
        /// <value>The rotation speed.</value>
        byte? RotationSpeed { get; set; }

        /// <summary>
        /// Gets or sets the WMA take down auxiliary system number.
        /// </summary>
        /// <value>The take down auxiliary system number.</value>
        byte? SystemNumber { get; set; }

        /// <summary>
        /// Gets or sets the open instruction.
        /// </summary>
        /// <value>The open instruction.</value>
        TakeDownAuxiliaryOpenInstruction? TakeDownAuxiliaryOpenInstruction { get; set; }

        /// <summary>
        /// This member is get-only, unlike the settable TakeDownAuxiliaryOpenInstruction, so
        /// consumers can bind to it but not replace it.
        /// </summary>
        ITakeDownAuxiliaryOpenInstructionItemViewModel TakeDownAuxiliaryOpenInstructionViewModel { get; }
    }
}
