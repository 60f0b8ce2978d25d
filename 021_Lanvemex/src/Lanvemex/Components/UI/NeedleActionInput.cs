using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// What a needle action insert command hands its handler: the text keys of its label and keyword and the
    /// needle actions of the front and rear bed it inserts.
    /// </summary>
    public class NeedleActionInput
    {
        private NeedleActionInput(string labelKey, string keywordKey, NeedleActionIds needleActionIds)
        {
            LabelKey = labelKey;
            KeywordKey = keywordKey;
            NeedleActionIds = needleActionIds;
        }

        public string LabelKey { get; }

        public string KeywordKey { get; }

        public NeedleActionIds NeedleActionIds { get; }

        public static NeedleActionInput Create(string labelKey, string keywordKey, NeedleActionIds needleActionIds)
        {
            return new NeedleActionInput(labelKey, keywordKey, needleActionIds);
        }
    }
}
