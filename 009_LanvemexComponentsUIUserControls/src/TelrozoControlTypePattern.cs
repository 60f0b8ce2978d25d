/*
 * Edits and persists a pattern control made of a stitch-length setting and a filling knitting
 * element chosen through a combo-box controller. The constructor sets the controller to list only
 * the filling-element folder, with no database folder, change-directory or empty entries, and
 * preselects the default needle action. Save nests the stitch length and the filling element id
 * (KeFillingItemId) in one TelrozoControlType element, and Load reverses this for the matching
 * element. Cleanup must be called to release the controller and the static language subscription
 * taken in the constructor.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.IO;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Translation;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

using System.Windows.Controls;
using Lanvemex.Resources;
using Lanvemex.Vision;

namespace Lanvemex.Components.UI.UserControls
{
    public class TelrozoControlTypePattern : TelrozoControlTypeBase
    {
        public TelrozoControlTypePattern()
        {
            this.KnittingElementComboBoxControllerFilling = new KnittingElementComboBoxController();
            this.KnittingElementComboBoxControllerFilling.Init();

            this.KnittingElementComboBoxControllerFilling.Configuration.ShowDataBaseFolder = false;
            this.KnittingElementComboBoxControllerFilling.Configuration.ShowChangeDirectoryEntry = false;
            this.KnittingElementComboBoxControllerFilling.Configuration.ShowEmptyEntry = false;
            this.KnittingElementComboBoxControllerFilling.FolderId = IoConstants.FillingElementFolderId;
            
            this.KnittingElementComboBoxControllerFilling.KeyOrId = IoConstants.DefaultNeedleActionId; 

            // The handler is a static event subscription and is removed again in Cleanup.
            TranslationManager.LanguageChanged += this.TranslationManager_LanguageChanged;
        }

        public Guid SelectedFillingElementGuid
        {
            get
            {
                // Returns the Id of the selected UnionKeyOrId, or default(Guid) when the
                // controller's nullable KeyOrId holds no value.
                return this.KnittingElementComboBoxControllerFilling.KeyOrId.HasValue ? this.KnittingElementComboBoxControllerFilling.KeyOrId.Value.Id : default(Guid);
            }
        }

        public KnittingElementComboBoxController KnittingElementComboBoxControllerFilling { get; set; }

        private TelrozoStitchLength telrozoStitchLength;
        public TelrozoStitchLength TelrozoStitchLength
        {
            get
            {
                // Created on first read, so Save and Load always have an instance to work with.
                if (this.telrozoStitchLength == null)
                    this.telrozoStitchLength = new TelrozoStitchLength();
                return this.telrozoStitchLength;
            }
            set
            {
                if (this.telrozoStitchLength == null)
                    return;
                this.telrozoStitchLength = value;
                this.OnAutoPropertyChanged();
            }
        }

        public override void Save(XElement toElement)
        {
            XElement element = this.GetXElement();
            this.TelrozoStitchLength.Save(element);
            // Stored as the text form of the controller's key or id, which Load reads back with
            // UnionKeyOrId.Parse.
            element.SetAttributeValue("KeFillingItemId", this.KnittingElementComboBoxControllerFilling.KeyOrId.ToString());

            toElement.Add(element);
        }

        public override void Load(XElement fromElement)
        {
            if (!this.IsMyElement(fromElement))
                return;

            this.TelrozoStitchLength.Load(fromElement);

            // Starts from the default needle action, so an element without KeFillingItemId resets
            // the selection to that default instead of keeping the current one.
            UnionKeyOrId unionId = new UnionKeyOrId(IoConstants.DefaultNeedleActionId);
            if (fromElement.Attribute("KeFillingItemId") != null)
            {
                XAttribute attID = fromElement.Attribute("KeFillingItemId");
                if (attID != null)
                {
                    unionId = UnionKeyOrId.Parse(attID.Value); 
                }
            }
            this.KnittingElementComboBoxControllerFilling.KeyOrId = unionId;
        }

        public override void Cleanup()
        {
            this.KnittingElementComboBoxControllerFilling.Cleanup();
            TranslationManager.LanguageChanged -= this.TranslationManager_LanguageChanged;
        }

        private void TranslationManager_LanguageChanged(object sender, EventArgs e)
        {
            
        }
    }
}
