/*
 * Loads an image from a URI and lets callers set a color-to-Key16 mapping and a maximum color
 * count. ConvertImage takes no arguments, so it works from what the instance already holds.
 */
namespace Lanvemex.Components.Business
{
   using System;
   using System.Collections.Generic;
   using System.Windows.Media; // for Color

   using Lanvemex.Components.Data;
   using Lanvemex.Components.Data.PatternData.PatternElement;

   [System.Runtime.InteropServices.Guid("1EF8F58F-401B-4E14-9850-92FAB41BD224")]
   public interface IImageToPatternElement
   {
      ImageToPatternElementResult LoadImage(Uri filename);

      IEnumerable<KeyValuePair<Color, Key16>> ColorMapping { get; set; }

      int MaxColor { get; set; }

      IPatternElementData ConvertImage();
   }
}
