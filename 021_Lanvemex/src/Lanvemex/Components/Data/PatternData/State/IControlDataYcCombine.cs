namespace Lanvemex.Components.Data.PatternData.State
{
    // ReSharper disable once PublicConstructorInAbstractClass
    public interface IControlDataYcCombine : IControlDataBase
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        IControlDataEnums.YcCombine YCCombineInstruction { get; }
        /// <summary>
        /// Returns the typed Rw view. Only the instruction enum is carried here.
        /// </summary>
        new IControlDataYcCombineRw GetWriteable();
    }

    // ReSharper disable once IdentifierTypo
    [System.Runtime.InteropServices.Guid("ABF22B9C-03E2-42AD-A55D-18B8743D82E2")]
    public interface IControlDataYcCombineRw : IControlDataBaseRw
    {
        /// <summary>
        /// Empty option not supported. to set isEmpty=true use <see cref="IControlDataEnums"/>
        /// </summary>
        new IControlDataEnums.YcCombine YCCombineInstruction { get; set; }
    }
}
