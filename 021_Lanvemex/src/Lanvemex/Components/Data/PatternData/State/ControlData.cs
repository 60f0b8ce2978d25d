using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.State
{
    #region IControlData
    /// <summary>
    /// Base interface for data stored in the Control section of the
    /// engineering data file.
    /// </summary>
    public interface IControlDataBase : IDataContract, ILanvemexCloneable<IControlDataBase>
    {}

    /// <summary>
    /// Writable counterpart of the control data base; clones keep the writable type, so a copy can
    /// be edited without touching the original.
    /// </summary>
    public interface IControlDataBaseRw : IControlDataBase, ILanvemexCloneable<IControlDataBaseRw>
    { }
    #endregion

    #region IControlDataYc
    /// <summary>
    /// Defines a yarn color attribute for the control.
    /// </summary>
    public interface IControlDataYc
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
    public interface IControlDataYcRw : IControlDataYc
    {
        new bool IsActive { get; set; }
        new Key16 ColorID { get; set; }
    }


    #endregion
    #region IControlDataYcs
    /// <summary>
    /// Defines the yarn color attributes for the control.
    /// </summary>
    public interface IControlDataYcs : IControlDataBase, IEnumerable<IControlDataYc>
    {
        /// <summary>
        /// Pairs of colour id and row uid; a colour listed here takes its yarn colour number from
        /// that row instead of its designed rapport row.
        /// </summary>
        IEnumerable<KeyValuePair<Key16, Key32>> NotMovedYCs { get; }
    }

    /// <summary>
    /// Writable yarn colour list. It is both a read-only enumeration and an editable IList of
    /// writable entries.
    /// </summary>
    public interface IControlDataYcsRw : IControlDataYcs, IControlDataBaseRw, IList<IControlDataYcRw>
    {
        /// <summary>
        /// Repositions a yarn color number along the right (pick yarn) edge of a sequins pattern.
        /// </summary>
        /// <param name="colorId">Sequins colorID to move.</param>
        /// <param name="rowUid">Rapport uid to move the color to.</param>
        void SetNotMovedYC(Key16 colorId, Key32 rowUid);
        /// <summary>
        /// Clears any yarn color number repositioning that has been applied to the pattern
        /// </summary>
        void ClearNotMovedYCs();
    }
    #endregion

    /// <summary>
    /// Base interface for the Y-C settings in a data file.
    /// </summary>
    public interface IControlDataYcPreset : IControlDataBase
    {
        /// <summary>
        /// Null means the swing setting is unset; only a set value is written to the file.
        /// </summary>
        bool? IsSwing { get; }
        IControlDataEnums.Clamp ClampInstruction { get; }
        /// <summary>
        /// Row offset for the clamp action; equality compares it only when the action is Down or
        /// Pick.
        /// </summary>
        ushort ClampOffsetRows { get; }
        IControlDataEnums.Clamp ClampOpenInstruction { get; }
        /// <summary>
        /// Row offset for the clamp open action; equality compares it only when the open action is
        /// Down.
        /// </summary>
        ushort ClampOpenOffsetRows { get; }
        IControlDataEnums.YCBorderPos YcBorderPos { get; }
        /// <summary>
        /// Needle offset for the border position; equality compares it only when the position is
        /// Before.
        /// </summary>
        ushort YcBorderPosOffsetNeedle { get; }
    }

    /// <summary>
    /// Writable preset; the setters hide the read-only getters of the same names.
    /// </summary>
    public interface IControlDataYcPresetRw : IControlDataYcPreset, IControlDataBaseRw
    {
        new bool? IsSwing { get; set; }
        new IControlDataEnums.Clamp ClampInstruction { get; set; }
        new ushort ClampOffsetRows { get; set; }
        new IControlDataEnums.Clamp ClampOpenInstruction { get; set; }
        new ushort ClampOpenOffsetRows { get; set; }
        new IControlDataEnums.YCBorderPos YcBorderPos { get; set; }
        new ushort YcBorderPosOffsetNeedle { get; set; }
    }
}
