namespace Lanvemex.Components.UI
{
    /// <summary>Names a registered command (<see cref="LanvemexCommands"/>' GetRegisteredCommand): one command a name.</summary>
    public class CommandIdentity
    {
        public CommandIdentity(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
