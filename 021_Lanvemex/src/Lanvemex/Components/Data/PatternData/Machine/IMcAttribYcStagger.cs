/*
 * Gives the left and right stagger of each track for normal, clamp and Kaw use, plus a settable
 * YDF value.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribYcStagger : IDataContract, IDataContractRef
    {
        int YDF { get; set; }
        void GetStagger(int track, out int left, out int right);
        void GetStaggerClamp(int track, out int left, out int right);
        void GetStaggerKaw(int track, out int left, out int right);
    }
}
