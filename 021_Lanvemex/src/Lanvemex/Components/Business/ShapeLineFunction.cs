/*
 * Functions a shape line can carry, each with a Description attribute readable through
 * System.ComponentModel. Values are given explicitly, from 0x00 to 0x0B, so reordering the members
 * does not change their numbers. Saved or compared numeric values therefore stay valid.
 */
using System.ComponentModel;


namespace Lanvemex.Components.Business
{
    /// <summary>
    /// List of fill pattern
    /// </summary>
    public enum ShapeLineFunction
    {
        [Description("")]
        Undefined = 0x00,

        [Description("ShapeLineViewModel_Label_WithoutFunction")]
        WithoutFunction = 0x01,

        [Description("GoreLineEditGroup")]
        Gore = 0x02,

        [Description("NarrowGroupLineEdit")]
        Narrowing = 0x03,

        [Description("MultiNarrowGroupLineEdit")]
        MultiStepNarrowing = 0x04,

        [Description("LeftSpikeLineTableHeader")]
        SpikeLeft = 0x05,

        [Description("RightSpikeLineTableHeader")]
        SpikeRight = 0x06,
        /// <summary>
        /// 0x07; the spike kinds are left 0x05, right 0x06 and V 0x07.
        /// </summary>
        [Description("Vspike_GroupLineEdit")]
        SpikeV = 0x07,

        [Description("PleatGroupLineEdit")]
        Pleat = 0x08,

        [Description("WidenLineEditGroup")]
        Widen = 0x09,
        [Description("MultiWidenLineEditGroup")]
        MultiStepWiden = 0x0A,
        /// <summary>
        /// 0x0B, the highest value, 11.
        /// </summary>
        [Description("BindOffLineEditGroup")]
        BindOff = 0x0B,
    }
}
