/*
 * Describes template entries whose display text is looked up by translation id on every read and
 * refreshed when the language changes. The shape-type entry owns the controls of its template and
 * splits them into two grid columns by ColumnIndex. Its Cleanup releases its own language
 * subscription and then cleans up each control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Resources;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.UserControls
{
    public class TelrozoTemplateItem : Lanvemex.Components.UI.BindingBase, ICleanup
    {
        public TelrozoTemplateItem()
        {
            // Static event subscription; removed again in Cleanup.
            TranslationManager.LanguageChanged += this.OnLanguageChanged;
        }

        public string Label { get; set; }

        public string TranslationGid { get; set; }

        public string TranslatedTextOfGid
        {
            get
            {
                // Looked up on each read, so the text follows the current language without being
                // cached.
                if (TranslationGid != null)
                    return TranslationManager.GetTextByGID(TranslationGid);
                return string.Empty;
            }
        }

        public Guid Guid { get; set; }

        public virtual void Cleanup()
        {
            TranslationManager.LanguageChanged -= this.OnLanguageChanged;
        }

        public override string ToString()
        {
            return this.TranslatedTextOfGid;
        }

        void OnLanguageChanged(object sender, EventArgs e)
        {
            // Raising PropertyChanged for the computed text makes bindings read it again in the
            // new language.
            this.OnPropertyChanged(() => TranslatedTextOfGid);
        }

    }
}

namespace Lanvemex.Components.UI.UserControls
{
    public class TelrozoTemplateShapeType : TelrozoTemplateItem
    {

        public override void Cleanup()
        {
            base.Cleanup();
            foreach (TelrozoControlTypeBase control in this.ControlTypes)
            {
                control.Cleanup();
            }
        }
        public ImageSource ImageSource { get; set; }

        public ImageSource ImageSourceSelected { get; set; }

        public IList<Guid> SortOrder { get; set; }

        public IList<TelrozoControlTypeBase> ControlTypesGridColumn1
        {
            get
            {
                // Any ColumnIndex other than 2 lands in the first column: controls with indices 0,
                // 1 and 2 give two controls in column one and one in column two. Each read builds
                // a new list.
                return this.ControlTypes.Where(control => control.ColumnIndex != 2).ToList();
            }
        }

        public bool HasElementsInFirstColumn
        {
            get
            {
                return this.ControlTypes.Any(control => control.ColumnIndex != 2);
            }
        }

        public IList<TelrozoControlTypeBase> ControlTypesGridColumn2
        {
            get
            {
                return this.ControlTypes.Where(control => control.ColumnIndex == 2).ToList();
            }

        }
        public IList<TelrozoControlTypeBase> ControlTypes { get; set; } = new List<TelrozoControlTypeBase>();
    }
}
