/*
 * One tandem coupling option, made up of an id, a coupling width and a needle bed area.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribTandemItem
    {
        int CouplingId { get; set; }
        int CouplingWidth { get; set; }
        double NeedleBedArea { get; set; }
    }
}
