/*
 * Calculates the overall yarn carriers for any IStateDataBase passed in.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.State;


namespace Lanvemex.Components.Business
{
    [Guid("B03DF7B7-AA59-4648-ABE1-81DDDBE8E7C8")]
    public interface IYarnCarrierDistributor
    {
        void CalculateYarnCarriersOverall(IStateDataBase state);
    }
}
