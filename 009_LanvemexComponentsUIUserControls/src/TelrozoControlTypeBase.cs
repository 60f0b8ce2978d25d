using System;
using System.Xml.Linq;
using static Lanvemex.Components.Data.Constants;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Resources;
using Lanvemex.Translation;
namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Base for one control of a grading-shape template; each control persists itself as a
    /// TelrozoControlType element whose text is the owning template item's Guid.
    /// </summary>
    public abstract class TelrozoControlTypeBase : Lanvemex.Components.UI.BindingBase, ICleanup
    {
        public TelrozoTemplateItem TelrozoTemplateItem { get; set; }

        public int ColumnIndex { get; set; }

        public abstract void Cleanup();

        public abstract void Save(XElement toElement);

        public abstract void Load(XElement fromElement);

        protected XElement GetXElement()
        {
            return new XElement("TelrozoControlType", TelrozoTemplateItem.Guid);
        }

        /// <summary>
        /// Matches a saved element to this control by Guid; a value that is not a valid Guid makes
        /// Guid.Parse throw, and a null TelrozoTemplateItem throws here too.
        /// </summary>
        protected bool IsMyElement(XElement fromElement)
        {
            if (fromElement == null)
                return false;
            return Guid.Parse(fromElement.Value).Equals(this.TelrozoTemplateItem.Guid);
        }
    }
}
