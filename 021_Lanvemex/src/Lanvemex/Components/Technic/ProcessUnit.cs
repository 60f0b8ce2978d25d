namespace Lanvemex.Components.Technic
{
    /// <summary>
    /// A unit of a technical workflow: the technical processing executes, inserts and replaces
    /// them, and its automatic processes list them (ITechnicalProcessing, IAutoExpandProcess,
    /// IAutoTechnicProcess). Nothing reads a member of it.
    /// </summary>
    public class ProcessUnit
    {
    }
}
