/*
 * Persists a boolean choice of a shape template as a TelrozoControlType element with an IsChecked
 * attribute, and on Load restores it only from the element whose text matches this control's
 * template item Guid.
 */
using System.Xml.Linq;
using System;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

using System.Windows.Controls;

using Lanvemex.Vision;

using Lanvemex.Resources;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.UserControls
{
    public class TelrozoControlTypeCheckBox : TelrozoControlTypeBase
    {
        public TelrozoTemplateItem ItemValueTrue { get; set; }

        public TelrozoTemplateItem ItemValueFalse { get; set; }

        private bool isChecked;
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                this.isChecked = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Both alternative items subscribe to a static language event, so each one present is
        /// cleaned up to drop that subscription.
        /// </summary>
        public override void Cleanup()
        {
            if (this.ItemValueTrue != null)
                this.ItemValueTrue.Cleanup();
            if (this.ItemValueFalse != null)
                this.ItemValueFalse.Cleanup();
        }

        public override void Save(XElement toElement)
        {
            XElement element = this.GetXElement();
            element.SetAttributeValue("IsChecked", this.IsChecked);

            toElement.Add(element);
        }

        public override void Load(XElement fromElement)
        {
            if (!this.IsMyElement(fromElement))
                return;

            // A missing attribute leaves the current value as it is. Convert.ToBoolean accepts the
            // boolean text that Save writes, and any other text throws.
            if (fromElement.Attribute("IsChecked") != null)
                this.IsChecked = Convert.ToBoolean(fromElement.Attribute("IsChecked").Value);
        }
    }
}
