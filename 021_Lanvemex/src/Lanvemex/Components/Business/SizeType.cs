/*
 * Size systems; International is 0 and the default.
 */
namespace Lanvemex.Components.Business
{
    public enum SizeType
    {
        International,
        Children,
        ForLadiesAndGentelmens,
        UnderWear,
        ShortSize,
    }
}
