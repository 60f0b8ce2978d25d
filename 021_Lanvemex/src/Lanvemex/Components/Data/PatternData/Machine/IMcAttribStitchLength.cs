/*
 * Looks up stitch cam items by NP or by millimetre value, and gives the minimum and maximum range.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribStitchLength : IDataContract
    {
        StitchCamMinMax MinMaxValues();
        StitchCamItem SearchWithNp(ushort np);
        StitchCamItem SearchWithMillimeter(ushort mm);
    }
}
