/*
 * Pairs a current and a previous carrier state; both fields start null.
 */
namespace Lanvemex.Components.Technic
{
    public class YcStateContainer
    {
        public YarnCarrierState current;
        public YarnCarrierState prev;
    }
}
