using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.State
{
    #region IControlData
    /// <summary>
    /// Base interface for data stored in the Control section of the
    /// engineering data file.
    /// </summary>
    public partial interface IControlDataBase : IDataContract, ILanvemexCloneable<IControlDataBase>
    {}

    /// <summary>
    /// Writable counterpart of the control data base; clones keep the writable type, so a copy can
    /// be edited without touching the original.
    /// </summary>
    public partial interface IControlDataBaseRw : IControlDataBase, ILanvemexCloneable<IControlDataBaseRw>
    { }
    #endregion

    #region IControlDataYc
    /// <summary>
    /// Defines a yarn color attribute for the control.
    /// </summary>
    public partial interface IControlDataYc
    {
        /// <summary>
        /// When false the colour entry is present but not in use.
        /// </summary>
        bool IsActive { get; }
        Key16 ColorID { get; }
    }

    /// <summary>
    /// Writable yarn colour entry; the setters hide the read-only getters so code holding the
    /// read-only view cannot change the values.
    /// </summary>
    public partial interface IControlDataYcRw : IControlDataYc
    {
        new bool IsActive { get; set; }
        new Key16 ColorID { get; set; }
    }


    #endregion
    #region IControlDataYcs
    /// <summary>
    /// Defines the yarn color attributes for the control.
    /// </summary>
    public partial interface IControlDataYcs : IControlDataBase, IEnumerable<IControlDataYc>
    {
    }

    /// <summary>
    /// Writable yarn colour list. It is both a read-only enumeration and an editable IList of
    /// writable entries.
    /// </summary>
    public partial interface IControlDataYcsRw : IControlDataYcs, IControlDataBaseRw, IList<IControlDataYcRw>
    {
    }
    #endregion

    /// <summary>
    /// Base interface for the Y-C settings in a data file.
    /// </summary>
    public partial interface IControlDataYcPreset : IControlDataBase
    {
    }

    /// <summary>
    /// Writable preset; the setters hide the read-only getters of the same names.
    /// </summary>
    public partial interface IControlDataYcPresetRw : IControlDataYcPreset, IControlDataBaseRw
    {
    }
}
