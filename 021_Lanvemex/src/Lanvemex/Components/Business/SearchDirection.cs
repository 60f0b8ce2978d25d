/*
 * A single direction; Up is 0 and the default.
 */
namespace Lanvemex.Components.Business
{
    public enum SearchDirection
    {
        Up,
        Down,
    }
}
