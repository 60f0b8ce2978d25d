/*
 * Which data a search looks in: needles or controls.
 */
namespace Lanvemex.Components.Business
{
    public enum SearchWhereArgumentType
    {
        NeedleData,
        ControlData,
    }
}
