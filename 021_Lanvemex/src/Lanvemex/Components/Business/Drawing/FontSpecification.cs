/*
 * Holds a font family, a table of that family's faces keyed by face name, and the chosen style,
 * and resolves the Typeface to draw with. A preview family or preview style can stand in for the
 * chosen one until it is closed. Changing the family, or showing or closing a preview family,
 * reloads the face table through SetFontStyles. Every setter and preview method then raises
 * OnNotifyChange so listeners can redraw. The constructor fills the table but raises nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Lanvemex.Components.Business.Drawing
{
   public class FontSpecification
   {
      private FontFamily _previewFont;
      private FontFamily _font = new FontFamily("Segoe UI");
      private bool _showPreviewFont = false;
      private string _selectedFontStyle = string.Empty;
      private string _previewFontStyle = string.Empty;
      /// <summary>
      /// Each key is the first adjusted face name of a typeface in the current family. The table
      /// holds the preview family's faces while a preview family is shown, and the chosen family's
      /// faces otherwise.
      /// </summary>
      private IDictionary<string, Typeface> _fontStyles = new Dictionary<string, Typeface>();
      /// <summary>
      /// Once set to a non-null value, this overrides every style and preview choice in the
      /// Typeface getter.
      /// </summary>
      private Typeface _typeface;

      public FontSpecification(FontFamily font)
      {
         _font = font;
         _selectedFontStyle = string.Empty;

         SetFontStyles(font);
      }

      #region Events
      public event NotifyDrawingText OnNotifyChange;
      #endregion

      public FontFamily Font
      {
         get
         {
            return _font;
         }

         set
         {
            _font = value;
            _selectedFontStyle = string.Empty;

            SetFontStyles(value);

            OnNotifyChange();
         }
      }

      public string SelectedFontStyle
      {
         get
         {
            return _selectedFontStyle;
         }

         set
         {
            _selectedFontStyle = value;
            OnNotifyChange();
         }
      }

      public ICollection<string> FontStyles
      {
         get
         {
            return _fontStyles.Keys;
         }
      }

      public Typeface Typeface
      {
         get
         {
            if (_typeface != null)
            {
               return _typeface;
            }

            // Preview mode uses the preview style and otherwise the chosen style. Both are empty
            // after a family change, so the lookup below falls back.
            var key = _showPreviewFont
               ? _previewFontStyle
               : _selectedFontStyle;

            // An empty or unknown key gives the first face in the table. If the table is empty,
            // the default pair's Value is null.
            return _fontStyles.ContainsKey(key)
               ? _fontStyles[key]
               : _fontStyles.FirstOrDefault().Value;
         }

         set
         {
            _typeface = value;
         }
      }

      public void ShowPreviewFont(FontFamily previewFont)
      {
         _showPreviewFont = true;
         _previewFont = previewFont;
         _previewFontStyle = string.Empty;

         // The style table always holds the faces of the family being shown, so it is reloaded
         // only when the faces it holds belong to another family.
         if (_fontStyles.Values.FirstOrDefault()?.FontFamily != _previewFont)
         {
            SetFontStyles(_previewFont);
         }

         OnNotifyChange();
      }

      /// <summary>
      /// Restores the chosen family's faces but keeps _selectedFontStyle, so the earlier style
      /// choice is still in effect after the preview ends.
      /// </summary>
      public void ClosePreviewFont()
      {
         _showPreviewFont = false;
         _previewFontStyle = string.Empty;

         if (_fontStyles.Values.FirstOrDefault()?.FontFamily != _font)
         {
            SetFontStyles(_font);
         }

         OnNotifyChange();
      }

      /// <summary>
      /// Only the style key changes here. The face table is not reloaded, so the name must be a key
      /// of the family currently loaded.
      /// </summary>
      public void ShowPreviewFontStyle(string previewFontStyle)
      {
         _showPreviewFont = true;
         _previewFontStyle = previewFontStyle;
         OnNotifyChange();
      }

      public void ClosePreviewFontStyle()
      {
         _showPreviewFont = false;
         _previewFontStyle = string.Empty;
         OnNotifyChange();
      }

      private void SetFontStyles(FontFamily font)
      {
         // Keys come from AdjustedFaceNames, whose first entry is taken. Two faces with the same
         // first name would make Dictionary.Add throw.
         _fontStyles.Clear();

         foreach (var item in font.FamilyTypefaces)
         {
            _fontStyles.Add(
               item.AdjustedFaceNames[item.AdjustedFaceNames.Keys.ElementAt(0)],
               new Typeface(font, item.Style, item.Weight, item.Stretch));
         }
      }
   }
}
