using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// What a needle action insert command offers under a licence: its label and key tip keys and the needle actions it
    /// inserts. It holds them only; it checks nothing.
    /// </summary>
    public class LicenseableContent
    {
        public LicenseableContent(string labelKey, string keyTipKey, NeedleActionIds needleActionIds)
        {
            LabelKey = labelKey;
            KeyTipKey = keyTipKey;
            NeedleActionIds = needleActionIds;
        }

        public string LabelKey { get; }

        public string KeyTipKey { get; }

        public NeedleActionIds NeedleActionIds { get; }
    }
}
