using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The record of a member's change that an undo task keeps among its parameters: the member's
    /// complete name and its properties by name (its old and new value, the kind of change), as the
    /// technic state's undo and redo read them.
    /// </summary>
    internal sealed class MetaDataChangeArgs
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public MetaDataChangeArgs(string memberCompleteName)
        {
            MemberCompleteName = memberCompleteName;
        }

        public string MemberCompleteName { get; }

        public object GetProperty(string name)
        {
            object value;
            properties.TryGetValue(name, out value);
            return value;
        }

        public void SetProperty(string name, object value)
        {
            properties[name] = value;
        }
    }
}
