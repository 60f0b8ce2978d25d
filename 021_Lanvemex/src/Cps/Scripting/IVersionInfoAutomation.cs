/*
 * Adds a read-only version string to the automation base members.
 */
namespace Cps.Scripting
{
    public interface IVersionInfoAutomation : IAutomationBase
    {
        string Version { get; }
    }
}
