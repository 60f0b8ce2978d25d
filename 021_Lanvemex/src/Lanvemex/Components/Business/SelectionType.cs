/*
 * Which data a selection covers, alone or combined.
 */
namespace Lanvemex.Components.Business
{
    public enum SelectionType
    {
        NeedleData,
        NeedleDataArea,
        ControlData,
        NeedleDataAndControlData,
        NeedleDataAreaAndControlData
    }
}
