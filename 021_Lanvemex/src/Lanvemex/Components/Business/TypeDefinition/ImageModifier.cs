/*
 * Builds a colour-bar image showing, row by row, which colours each row of a B,G,R,A pixel buffer
 * uses. Every distinct colour of the whole image gets its own fixed-width column, ordered by
 * Helper.GetColorComparison, and a column is filled in a row when that row contains the colour.
 * Alongside this, runs of consecutive rows with the same colour set are appended to the caller's
 * list as DisplayItem entries, whose Text is the row's colour count and whose Count is the number
 * of rows.
 */
using static Lanvemex.ImageLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lanvemex.Components.Business.TypeDefinition
{
    public class ImageModifier
    {
        public ImageModifier()
        {
        }

        /// <summary>
        /// imageBytes must hold pixelHeight rows of pixelWidth*4 bytes. The result is
        /// colors.Count*count pixels wide and pixelHeight rows high.
        /// </summary>
        public BitmapSource CreateColorBarImage(byte[] imageBytes, int pixelWidth, int pixelHeight, ref IList<DisplayItem> displayitemList, Action<double, int> progressAction = null)
        {
            if (progressAction == null)
            {
                progressAction = (t, percent) => { };
            }
            var newImageBytes = new List<byte>();
            var stride = pixelWidth * 4;

            var colors = Helper.GetDistinctColors(imageBytes).ToList();
            colors.Sort(Helper.GetColorComparison());

            //which colors reperesent the transparent or no operation color
            var transparentfoundBefore = colors.Contains(Helper.TransparentNeedleActionColor);
            var noactionColorFoundBefore = colors.Contains(Helper.NoActionNeedleActionColor);

            int count;
            // Column width in pixels grows with the number of distinct colours: up to 5 colours
            // give 12, 6 to 10 give 16, then 20, 24, 26 and 28, and more than 30 give 30. Example:
            // 7 colours give 16 px columns of 64 bytes each and a 112-pixel-wide result.
            if (colors.Count >= 0 && colors.Count <= 5)
            {
                count = 12;
            }
            else if (colors.Count >= 6 && colors.Count <= 10)
            {
                count = 16;
            }
            else if (colors.Count >= 11 && colors.Count <= 15)
            {
                count = 20;
            }
            else if (colors.Count >= 16 && colors.Count <= 20)
            {
                count = 24;
            }
            else if (colors.Count >= 21 && colors.Count <= 25)
            {
                count = 26;
            }
            else if (colors.Count >= 26 && colors.Count <= 30)
            {
                count = 28;
            }
            else
            {
                count = 30;
            }

            var stackHeightToWrite = count * 4;
            var colorsForLine = new List<Color>();

            var colorInLine = new HashSet<Color>();
            var indexData = 0;
            for (var lineIndex = 0; lineIndex < pixelHeight; lineIndex++)
            {
                var currentValueBytes = new byte[stride];
                var writer = 0;
                // indexData keeps running across rows, so each pass copies the next stride bytes
                // of the input.
                while (indexData < (stride * (1 + lineIndex)))
                {
                    currentValueBytes[writer] = imageBytes[indexData];
                    indexData++;
                    writer++;
                }

                // The array starts zeroed, so the columns of colours absent from this row stay
                // transparent black.
                var targetLine = new byte[colors.Count * stackHeightToWrite];
                colorInLine.Clear();

                for (var indexLineData = 0; indexLineData < currentValueBytes.Length; indexLineData += 4)
                {
                    var color = Color.FromArgb(currentValueBytes[indexLineData + 3], currentValueBytes[indexLineData + 2], currentValueBytes[indexLineData + 1], currentValueBytes[indexLineData]);

                    // Pixels of the two marker colours never get a bar, though those colours keep
                    // their columns in colors. The HashSet add makes each colour fill its column
                    // only once per row.
                    if (color != Helper.NoActionNeedleActionColor && color != Helper.TransparentNeedleActionColor && colorInLine.Add(color))
                    {
                        var targetindex = colors.IndexOf(color) * stackHeightToWrite;
                        for (var writeindex = targetindex; writeindex < stackHeightToWrite + targetindex; writeindex += 4)
                        {
                            targetLine[writeindex] = currentValueBytes[indexLineData];
                            targetLine[writeindex + 1] = currentValueBytes[indexLineData + 1];
                            targetLine[writeindex + 2] = currentValueBytes[indexLineData + 2];
                            targetLine[writeindex + 3] = currentValueBytes[indexLineData + 3];
                        }
                    }
                }

                var distinctInLine = colorInLine.Count();
                if (lineIndex == 0)
                {
                    var newItem = new DisplayItem();
                    newItem.Text = distinctInLine.ToString();
                    newItem.Count = 1;
                    displayitemList.Add(newItem);
                }
                else
                {
                    // A row counts as changed when it has a colour the previous row lacked, or a
                    // different number of colours.
                    var isLineChanged = colorInLine.Any(x => !colorsForLine.Contains(x));
                    isLineChanged = isLineChanged || distinctInLine != colorsForLine.Distinct().Count();

                    var newItem = new DisplayItem();
                    if (isLineChanged)
                    {
                        // A changed row starts a new item, so it is split off from the previous
                        // item.
                        if (lineIndex > 0)
                        {
                            newItem = new DisplayItem();
                            newItem.Text = distinctInLine.ToString();
                            newItem.Count = 1;
                            displayitemList.Add(newItem);
                        }
                    }
                    else
                    {
                        // An unchanged row adds to the last item only when that item's Text equals
                        // this row's colour count.
                        if (displayitemList.Count > 0)
                        {
                            if (displayitemList[displayitemList.Count - 1].Text == distinctInLine.ToString())
                            {
                                var targetItem = displayitemList[displayitemList.Count - 1];
                                targetItem.Count = targetItem.Count + 1;
                            }
                        }
                    }
                }

                colorsForLine = colorInLine.ToList();
                newImageBytes.AddRange(targetLine);

                // Images taller than 14 rows report an integer percentage from 0 to 100, with 0 as
                // the second argument. Shorter images report (1, 50) on every row.
                if (pixelHeight > 14)
                {
                    progressAction(lineIndex * 100 / (pixelHeight - 1), 0);
                }
                else
                {
                    progressAction(1, 50);
                }
            }

            // When there are no rows or no colours, a single pixel with all bytes 0 is returned.
            if (newImageBytes.Count == 0)
            {
                return Helper.GetImageSource(new byte[4], 1, 1);
            }
            else
            {
                return Helper.GetImageSource(newImageBytes.ToArray(), colors.Count * count, pixelHeight);
            }
        }
    }
}
