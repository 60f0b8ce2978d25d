namespace Cps.Scripting
{
    /// <summary>
    /// What every object handed to a script offers: a list of its members.
    /// </summary>
    public interface IAutomationBase
    {
        string Help();
    }
}
