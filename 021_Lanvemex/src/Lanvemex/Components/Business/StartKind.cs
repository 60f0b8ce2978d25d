/*
 * How knitting begins; Start is 0 and the default.
 */
namespace Lanvemex.Components.Business
{
    public enum StartKind
    {
        Start,
        PickingUp,
    }
}
