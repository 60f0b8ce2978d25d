/*
 * Read-only and writable presets for YC swing, clamping and border position. Each property in the
 * Rw interface is redeclared with a setter. GetWriteable links the two interfaces by returning the
 * Rw form.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
    // ReSharper disable once PublicConstructorInAbstractClass
    public partial interface IControlDataYcPreset : IControlDataBase
    {
        new IControlDataYcPresetRw GetWriteable();
        /// <summary>
        /// Nullable here, so a preset can leave swing unset, unlike the plain bool IsSwing on
        /// IControlDataYc.
        /// </summary>
        bool? IsSwing { get; }
        IControlDataEnums.Clamp ClampInstruction { get; }
        ushort ClampOffsetRows { get; }
        IControlDataEnums.Clamp ClampOpenInstruction { get; }
        ushort ClampOpenOffsetRows { get; }
        IControlDataEnums.YCBorderPos YcBorderPos { get; }
        ushort YcBorderPosOffsetNeedle { get; }
    }

    // ReSharper disable once IdentifierTypo
    [System.Runtime.InteropServices.Guid("D4BF6162-AEC0-4EE9-8688-A693B1CC1727")]
    public partial interface IControlDataYcPresetRw : IControlDataBaseRw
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
