/*
 * Drives the tabbed options dialog. It builds three page controllers (common, pattern and
 * extended) in a fixed order and exposes their translated names and the selected page's view, both
 * indexed by SelectedTab. OnOk applies each page's data in list order and returns true. Cleanup
 * cleans each page before the base class.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;

#endregion

namespace Lanvemex.Components.UI.Dialogs
{
    [HelpTopic(HelpTopicId.Dialog_Options)]
    public class OptionsDialogViewModel : DialogViewModelBase
    {
        private int selectedTab;

        /// <summary>
        /// The list index is the tab index; Text holds a translation key, not display text.
        /// </summary>
        private readonly List<ObjectToText<IBasePageController>> pages = new List<ObjectToText<IBasePageController>>();

        public OptionsDialogViewModel()
        {
            // The order of these adds fixes the tab order: 0 Common, 1 Pattern, 2 Extended.
            pages.Add(new ObjectToText<IBasePageController>
            {
                Object = new CommonBasePageController(),
                Text = "OptionsDialog_TabItem_Common"
            });
            pages.Add(new ObjectToText<IBasePageController>
            {
                Object = new PatternBasePageController(),
                Text = "OptionsDialog_TabItem_Pattern"
            });
            pages.Add(new ObjectToText<IBasePageController>
            {
                Object = new ExtendedBasePageController(),
                Text = "OptionsDialog_TabItem_Extended"
            });
        }

        public override void Cleanup()
        {
            this.pages.ForEach(page => page.Object.Cleanup());
            base.Cleanup();
        }

        public override void OnLanguageChanged()
        {
            // The index is saved before the TabNames notification and written back after it.
            // Writing it back only has an effect if SelectedTab changed meanwhile, because the
            // setter ignores an equal value.
            int selectedTabIndex = SelectedTab;
            OnPropertyChanged(() => TabNames);
            SelectedTab = selectedTabIndex;
            base.OnLanguageChanged();
        }

        protected override bool OnOk()
        {
            // Pages are applied in list order: common, pattern, extended.
            this.pages.ForEach(page => page.Object.ApplyData());
            return true;
        }

        public string[] TabNames
        {
            get
            {
                return this.pages.Select(page =>
                {
                    // Looked up on every read, so the names follow the current language; each read
                    // builds a new array.
                    return TranslationManager.Translation[page.Text].ToString();
                }).ToArray();
            }
        }

        public int SelectedTab
        {
            get
            {
                return selectedTab;
            }

            set
            {
                // Equal or out-of-range values are ignored. Example: with 3 pages, 3 or -1 leaves
                // selectedTab unchanged.
                if (selectedTab != value && 0 <= value && value < this.pages.Count)
                {
                    selectedTab = value;
                    OnAutoPropertyChanged();
                    OnPropertyChanged(() => ActiveTabControl);
                }
            }
        }

        public UserControl ActiveTabControl
        {
            get
            {
                if (0 <= selectedTab && selectedTab < this.pages.Count)
                {
                    // Reading View creates that page's view if it does not exist yet.
                    return this.pages[selectedTab].Object.View;
                }
                return null;
            }
        }
    }
}
