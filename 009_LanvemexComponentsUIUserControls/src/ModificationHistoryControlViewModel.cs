namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData; 
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A View Model for the modification history control.
    /// </summary>
    [HelpTopic(HelpTopicId.Control_ModificationHistoryControl)]
    public class ModificationHistoryControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Adds the history.
        /// </summary>
        public void AddHistory(IModificationHistoryItem value)
        {
            // Items are appended in call order and duplicates are kept. The notification makes
            // bindings read History again.
            history.Add(value);
            this.OnPropertyChanged(() => this.History);
        }

        /// <summary>
        /// Gets the history.
        /// </summary>
        /// <value>The history.</value>
        public IEnumerable<IModificationHistoryItem> History
        {
            // AsEnumerable returns the list itself rather than a copy, so later additions show up
            // when it is enumerated again.
            get => this.history.AsEnumerable();
        }

        public override void OnLanguageChanged()
        {
            // Re-raising History on a language change makes bindings re-render the entries with
            // text in the new language.
            this.OnPropertyChanged(() => this.History);
            base.OnLanguageChanged();
        }

        /// <summary>
        /// Die Liste der History Einträge.
        /// </summary>
        private readonly List<IModificationHistoryItem> history = new List<IModificationHistoryItem>();
    }
}
