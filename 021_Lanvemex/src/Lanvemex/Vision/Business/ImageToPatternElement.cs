/*
 * Imports an image as a pattern element by giving each distinct pixel colour its own knitting
 * colour from the colour template. LoadImage reads and converts the file, then builds a map from
 * pixel colour to key. ConvertImage uses that map to fill the front and rear colour indexes of
 * each pattern row. ConvertImage expects LoadImage to have returned Success, since it looks up
 * every pixel in the map. The ColorMapping setter may replace the keys as long as the number of
 * entries stays the same.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Business;
using Lanvemex.ExtensionMethods;

using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing.Imaging;
namespace Lanvemex.Vision.Business
{
    internal sealed partial class ImageToPatternElement : IImageToPatternElement
    {
        private WriteableBitmap _image;
        private Dictionary<Color, Key16> _colorMapping;
        private string _filename;
        /// <summary>
        /// This limit caps both the number of distinct image colours and the highest table key
        /// offered; it must be set before LoadImage to take effect.
        /// </summary>
        private int _maxColor;

        public ImageToPatternElement()
        {
            this.MaxColor = IStateMachineExtension.MaxColorCount;
        }

        public ImageToPatternElementResult LoadImage(Uri filename)
        {
            try
            {
                var bi = new BitmapImage(filename);
                this._filename = Path.GetFileNameWithoutExtension(filename.LocalPath);
                this._image = BitmapFactory.ConvertToPbgra32Format(bi);
            }
            catch
            {
                // Any exception while reading or converting the file ends here; a _filename set
                // before a failed conversion keeps its new value.
                return ImageToPatternElementResult.FileError;
            }
            var tableData = DependencyInjectionFactory.GetInstance<ITableData>();
            if (!DependencyInjectionFactory.GetInstance<ITemplateManager>().LoadSpezificTemplate(tableData, TableKind.Color))
            {
                return ImageToPatternElementResult.TemplateLoadError;
            }
            // 取得全部編織色並且取出不透明的集合。
            var tableColors = tableData.TableOf<ITableColor>(TableKind.Color)
                .Where(c => c.ItemColor.Alpha != 0)
                .Where(this.IsAvailableColor)
                .ToList();
            // allColors is rebuilt from tableColors after each removal, so an index from
            // GetNearestColorIndex points at the same entry in both lists.
            var allColors = tableColors.Select(tc => tc.ItemColor.Color).ToList();
            this._colorMapping = new Dictionary<Color, Key16>();
            // Scan order decides which image colour gets first pick of the nearest table colours;
            // it runs from the bottom row, left to right.
            for (int y = this._image.PixelHeight - 1; y >= 0; --y)
            {
                for (int x = 0; x < this._image.PixelWidth; ++x)
                {
                    var pixel = this._image.GetPixel(x, y);
                    Key16 colorKey;
                    if (!this._colorMapping.TryGetValue(pixel, out colorKey))
                    {
                        if (tableColors.Count == 0)
                        {
                            // 可用的編織色已經不夠多了。
                            return ImageToPatternElementResult.ToManyColors;
                        }
                        // 取得目前影像顏色和編織色的差異。
                        var index = Lanvemex.Components.Business.TypeDefinition.Helper.GetNearestColorIndex(pixel, allColors);
                        // Each table colour is handed out at most once, because it is removed from
                        // the pool below, so two image colours never share a key.
                        colorKey = tableColors[index].Key;
                        this._colorMapping[pixel] = colorKey;
                        // The new entry is already in the map when the limit is hit, so after this
                        // result the map holds MaxColor + 1 entries.
                        if (this._colorMapping.Count > this.MaxColor)
                        {
                            return ImageToPatternElementResult.ToManyColors;
                        }
                        // 放入影像顏色和編織色之間的對應。
                        tableColors.RemoveAt(index);
                        allColors = tableColors.Select(tc => tc.ItemColor.Color).ToList();

                    }
                }
            }
            return ImageToPatternElementResult.Success;
        }

        public int MaxColor
        {
            get
            {
                return this._maxColor;
            }
            set
            {
                this._maxColor = value;
            }
        }

        public IEnumerable<KeyValuePair<Color, Key16>> ColorMapping
        {
            get
            {
                return this._colorMapping.AsEnumerable();
            }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                // The replacement must have as many entries as the current map, so a map from
                // LoadImage must exist. A duplicate colour makes Dictionary.Add throw partway
                // through, leaving the new map incomplete.
                if (this._colorMapping.Count != value.Count()) throw new ArgumentException();
                this._colorMapping = new Dictionary<Color, Key16>();
                value.ForEach(this.Add);
            }
        }

        public IPatternElementData ConvertImage()
        {
            if (this._image == null) return null;
            var pe = DependencyInjectionFactory.GetInstance<IPatternElementData>();
            pe.CreatePatternElement(this._image.PixelWidth, this._image.PixelHeight);
            pe.MetaData.Source = PatternElementSource.ImageImport;
            pe.MetaData.Name = this._filename;

            var peState = pe.StateData;
            peState.DefaultNeedleData.DefaultNeedleActionFrontValue = NeedleActionId.Not;
            peState.DefaultNeedleData.DefaultNeedleActionRearValue = NeedleActionId.Not;
            bool isSmallPlain = DependencyInjectionFactory.GetInstance<ITemplateManager>().LoadSpezificTemplate(pe.Tables, TableKind.SmallPlain);

            for (int y = this._image.PixelHeight - 1; y >= 0; --y)
            {
                // Image row y becomes pattern row height - 1 - y; for a height of 10, bottom image
                // row 9 becomes row 0.
                var rowNo = this._image.PixelHeight - 1 - y;
                var row = peState.GetRowByIndex(rowNo);
                var newNeedleDataColorIndexFront = row.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).GetWriteable();
                var newNeedleDataColorIndexRear = row.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear).GetWriteable();
                var simpleColorFront = newNeedleDataColorIndexFront;
                var simpleColorRear = newNeedleDataColorIndexRear;

                for (int x = 0; x < this._image.PixelWidth; ++x)
                {
                    var pixel = this._image.GetPixel(x, y);
                    // Front and rear get the same key; the lookup throws if a pixel colour is
                    // missing from the map.
                    simpleColorFront[x] = simpleColorRear[x] = this._colorMapping[pixel];
                }
                newNeedleDataColorIndexFront.EnabledColorIndex = true;
                newNeedleDataColorIndexRear.EnabledColorIndex = true;
                row.Set(NeedleDataKind.ColorIndexesFront, newNeedleDataColorIndexFront);
                row.Set(NeedleDataKind.ColorIndexesRear, newNeedleDataColorIndexRear);
            }
            return pe;
        }

        private bool IsAvailableColor(ITableItemColor color)
        {
            // Only fully opaque colours qualify, even though LoadImage already drops fully
            // transparent ones.
            if (color.ItemColor.Alpha != 255) return false;
            var k16 = color.Key;
            // 檢查是否超過最大值。
            return k16.Key <= this.MaxColor;
        }

        private void Add(KeyValuePair<Color, Key16> item)
        {
            this._colorMapping.Add(item.Key, item.Value);
        }
    }
}
