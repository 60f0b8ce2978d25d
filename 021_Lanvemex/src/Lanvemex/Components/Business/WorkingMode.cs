/*
 * Mode of an edit action; Select is 0 and the default.
 */
namespace Lanvemex.Components.Business
{
    public enum WorkingMode
    {
        Select,
        Replace,
        Change,
    }
}
