namespace Lanvemex.Components.Data.PatternData.State
{
    // ReSharper disable once PublicConstructorInAbstractClass
    public interface IControlDataTakeDownMain : IControlDataBase
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        IControlDataEnums.TakeDownMain TakeDownMainInstruction { get; }

        /// <summary>
        /// with of take down system when included by empty instruction
        /// empty option not supported
        /// </summary>
        ushort Value { get; }

        /// <summary>
        /// Identifies this take-down main control data. It is separate from Value, which holds the
        /// width.
        /// </summary>
        Key16 Key { get; }
        /// <summary>
        /// Hides the base GetWriteable so that the typed Rw interface is returned. Edits made
        /// through it go to the Rw view, not to this read-only view.
        /// </summary>
        new IControlDataTakeDownMainRw GetWriteable();
    }

    // ReSharper disable once IdentifierTypo
    [System.Runtime.InteropServices.Guid("D8D67AD9-7D6A-4AAD-87BB-DB4C3CD8E833")]
    public interface IControlDataTakeDownMainRw : IControlDataBaseRw
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        new IControlDataEnums.TakeDownMain TakeDownMainInstruction { get; set; }

        /// <summary>
        /// with of take down system when included by empty instruction
        /// empty option not supported
        /// </summary>
        new ushort Value { get; set; }
    }
}
