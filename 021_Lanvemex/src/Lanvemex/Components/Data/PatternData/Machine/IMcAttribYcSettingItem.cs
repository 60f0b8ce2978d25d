/*
 * One yarn carrier setting, made up of a carrier type, a yarn id, a carrier id and a ground
 * position id.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribYcSettingItem : IDataContract
    {
        YcType YcType { get; set; }
        int YarnID { get; set; }
        int YcID { get; set; }
        int YcGroundPositionID { get; set; }
    }
}
