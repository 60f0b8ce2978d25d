namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The needle actions (act0001 - act0399) that the ribbon commands insert, as the keys under which
    /// LanvemexCommands caches their commands: each value is 10000 plus the action number, so that it
    /// stays apart from the keys of the other commands in the cache.
    /// </summary>
    public enum ActionId
    {
        Act0011 = 10011,
        Act0012 = 10012,
        Act0013 = 10013,
        Act0014 = 10014,
        Act0015 = 10015,
        Act0022 = 10022,
        Act0031 = 10031
    }
}
