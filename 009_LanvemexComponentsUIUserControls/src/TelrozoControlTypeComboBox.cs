/*
 * Persists which entry of a drop-down of template items is selected, by its Guid. Save writes the
 * selected item's Guid as SelectedId. For the element that matches this control, Load parses that
 * Guid and looks it up in Items, so Items must already hold the same Guids before Load runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Collections.ObjectModel;

namespace Lanvemex.Components.UI.UserControls
{
    public class TelrozoControlTypeComboBox : TelrozoControlTypeBase
    {
        private ObservableCollection<TelrozoTemplateItem> items = new ObservableCollection<TelrozoTemplateItem>();


        /// <summary>
        /// List of definded Items für the drop down list
        /// </summary>
        public ObservableCollection<TelrozoTemplateItem> Items
        {
            get
            {
                return this.items;
            }
            set
            {
                this.items = value;
                this.OnAutoPropertyChanged();
            }
        }

        private TelrozoTemplateItem selectedItem;
        public TelrozoTemplateItem SelectedItem
        {
            get
            {
                return this.selectedItem;
            }
            set
            {
                this.selectedItem = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Each item holds a static language-change subscription, so every item is cleaned up.
        /// </summary>
        public override void Cleanup()
        {
            if (this.Items != null)
                foreach (TelrozoTemplateItem item in this.Items)
                {
                    item.Cleanup();
                }
        }

        public override void Save(XElement toElement)
        {
            XElement element = this.GetXElement();
            // SelectedItem must be set before Save, since its Guid is read without a check.
            element.SetAttributeValue("SelectedId", this.SelectedItem.Guid);

            toElement.Add(element);
        }

        public override void Load(XElement fromElement)
        {
            if (!this.IsMyElement(fromElement))
                return;

            if (fromElement.Attribute("SelectedId") != null)
            {
                Guid selectedId = Guid.Parse(fromElement.Attribute("SelectedId").Value);

                // First throws when no item carries the saved Guid, for example when the item list
                // changed after saving. A malformed SelectedId already throws in Guid.Parse.
                this.SelectedItem = this.Items.First(s => s.Guid.Equals(selectedId));
            }
        }
    }
}
