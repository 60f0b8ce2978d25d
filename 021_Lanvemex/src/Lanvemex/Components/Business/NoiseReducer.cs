/*
 * Replaces one pixel's colour with the average of its most similar neighbours, read from a buffer
 * of 32-bit pixels in blue, green, red, alpha byte order. MatrixFormation builds a 3×3 window
 * around the pixel. Each neighbour becomes a PixelInformation that holds its colour and its
 * difference from the centre colour. Where the pixel is on an edge, the missing neighbours are
 * filled by mirroring. CalculatePeerGroupSize then sorts a copy of that window, keeps the leading
 * run of close differences and averages those colours. Both steps share the _matrix field, so
 * MatrixFormation must run for a pixel before its colour is calculated, and calls for different
 * pixels must not be interleaved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// One instance holds the window of a single pixel at a time; each MatrixFormation call
    /// replaces it, and CalculatePeerGroupSize and the position properties read whatever window was
    /// built last.
    /// </summary>
    public class NoiseReducer
    {
        /// <summary>
        /// Nine slots in row-major order, top-left at 0 and centre at 4; for an edge pixel a
        /// mirrored slot holds the very same object as its partner slot.
        /// </summary>
        private PixelInformation[] _matrix;
        /// <summary>
        /// Holds the peer group chosen by the most recent CalculatePeerGroupSize call; only its
        /// average colour is returned to the caller.
        /// </summary>
        private List<PixelInformation> _peerGroup;

        public NoiseReducer()
        {
        }

        /// <summary>
        /// pixelIndex is the byte offset of the pixel's first (blue) byte, so it must be a multiple
        /// of 4, and each row is stride bytes long. For a missing neighbour, the neighbour on the
        /// opposite side is copied into both slots; a diagonal slot whose opposite is missing too
        /// gets a copy of the centre.
        /// </summary>
        public void MatrixFormation(byte[] pixelByteArray, int pixelIndex, int stride, int windowSize = 3)
        {
            // A fresh array on every call, so no entry from the previous pixel survives; each
            // branch below fills all eight slots around the centre.
            _matrix = new PixelInformation[9];
            // The byte at the offset is blue, +1 green, +2 red and +3 alpha, which is why the
            // offsets are passed to FromArgb(a, r, g, b) in reverse.
            var color = Color.FromArgb(pixelByteArray[pixelIndex + 3], pixelByteArray[pixelIndex + 2], pixelByteArray[pixelIndex + 1],
                    pixelByteArray[pixelIndex]);
            // The centre is compared against itself, so its second argument is 0 rather than a
            // colour distance.
            _matrix[4] = new PixelInformation(pixelIndex / 4, 0) { PixelColor = color };

            // Both counts assume 4 bytes per pixel and no row padding; a 4-pixel-wide, 3-row image
            // has stride 16 and length 48, giving 3 rows and 4 columns.
            var matrixRowCount = pixelByteArray.Length / stride;
            var matrixColumnCount = stride / 4;
            // One-based pixel number in buffer order; in the 4×3 example, offset 16 gives pixel 5.
            var pixelPosition = pixelIndex / 4 + 1;
            // Neighbour offsets: ±stride moves one row and ±4 one pixel. For offset 16 in the
            // example, top is 0, right 20, bottom 32 and bottom-right 36, while top-left would be
            // -4, which is why edge pixels need their own branches.
            var topLeft = pixelIndex - stride - 4;
            var top = pixelIndex - stride;
            var topRight = pixelIndex - stride + 4;
            var left = pixelIndex - 4;
            var right = pixelIndex + 4;
            var bottomLeft = pixelIndex + stride - 4;
            var bottom = pixelIndex + stride;
            var bottomRight = pixelIndex + stride + 4;

            // The flags test buffer position: this one is true only for the very first pixel, row
            // 0 column 0.
            var isLeftPosition = pixelPosition == 1;
            // True for the last pixel of the first row, pixel 4 in the 4×3 example.
            var isRightPosition = pixelPosition == matrixColumnCount;
            // True for the first pixel of the last row: ((3 - 1) × 4) + 1 = 9 in the example.
            var isTopPosition = pixelPosition == (((matrixRowCount - 1) * matrixColumnCount) + 1);
            // True for the last pixel of the buffer, pixel 12 in the example.
            var isBottomPosition = pixelPosition == (matrixRowCount * matrixColumnCount);
            // True for the first column of any row, which in the example includes pixels 1 and 9
            // as well as 5.
            var isTopLeftPosition = (pixelPosition - 1) % matrixColumnCount == 0;
            // True for the last column of any row, which includes pixels 4 and 12.
            var isBottomRightPosition = pixelPosition % matrixColumnCount == 0;
            // True for any pixel in the first row.
            var isTopPixelIndex = pixelIndex - stride < 0;
            // True for the last row except its first pixel: offset 32 gives 32 + 16 = 48, not
            // above 48, while offset 36 gives 52. The excluded pixel is already caught by the
            // fourth branch.
            var isBottomPixelIndex= pixelIndex + stride > pixelByteArray.Length;

            // The branch order matters: the four corner tests come before the column tests, and
            // those come before the row tests. A corner pixel also meets the later flags, and
            // those branches would read offsets outside the buffer for it.
            if (isLeftPosition)
            {
                // First pixel: the top-right and bottom-left slots have no real neighbour on
                // either side, so both get the centre compared with itself.
                color = Color.FromArgb(pixelByteArray[pixelIndex + 3], pixelByteArray[pixelIndex + 2], pixelByteArray[pixelIndex + 1],
                    pixelByteArray[pixelIndex]);
                // One object goes into two slots, so it appears twice when ranked and can be
                // counted twice in the average.
                _matrix[2] = _matrix[6] = new PixelInformation(pixelIndex / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[bottomRight + 3], pixelByteArray[bottomRight + 2], pixelByteArray[bottomRight + 1],
                    pixelByteArray[bottomRight]);
                // The missing top-left slot mirrors the bottom-right neighbour; right and bottom
                // likewise fill left and top.
                _matrix[8] = _matrix[0] = new PixelInformation(bottomRight / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[right + 3], pixelByteArray[right + 2], pixelByteArray[right + 1],
                    pixelByteArray[right]);
                _matrix[5] = _matrix[3] = new PixelInformation(right / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[bottom + 3], pixelByteArray[bottom + 2], pixelByteArray[bottom + 1],
                    pixelByteArray[bottom]);
                _matrix[7] = _matrix[1] = new PixelInformation(bottom / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
            }
            else if (isRightPosition)
            {
                // Last pixel of the first row: top-left and bottom-right both lie outside, so both
                // get the centre; the rest mirror the left and bottom neighbours.
                color = Color.FromArgb(pixelByteArray[pixelIndex + 3], pixelByteArray[pixelIndex + 2], pixelByteArray[pixelIndex + 1],
                    pixelByteArray[pixelIndex]);
                _matrix[0] = _matrix[8] = new PixelInformation(pixelIndex / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[bottomLeft + 3], pixelByteArray[bottomLeft + 2], pixelByteArray[bottomLeft + 1],
                    pixelByteArray[bottomLeft]);
                _matrix[6] = _matrix[2] = new PixelInformation(bottomLeft / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[left + 3], pixelByteArray[left + 2], pixelByteArray[left + 1],
                    pixelByteArray[left]);
                _matrix[3] = _matrix[5] = new PixelInformation(left / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[bottom + 3], pixelByteArray[bottom + 2], pixelByteArray[bottom + 1],
                    pixelByteArray[bottom]);
                _matrix[7] = _matrix[1] = new PixelInformation(bottom / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
            }
            else if (isTopPosition)
            {
                // First pixel of the last row: top-left and bottom-right both lie outside, so both
                // get the centre; the rest mirror top, top-right and right.
                color = Color.FromArgb(pixelByteArray[pixelIndex + 3], pixelByteArray[pixelIndex + 2], pixelByteArray[pixelIndex + 1],
                    pixelByteArray[pixelIndex]);
                _matrix[0] = _matrix[8] = new PixelInformation(pixelIndex / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[topRight + 3], pixelByteArray[topRight + 2], pixelByteArray[topRight + 1],
                    pixelByteArray[topRight]);
                _matrix[2] = _matrix[6] = new PixelInformation(topRight / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[right + 3], pixelByteArray[right + 2], pixelByteArray[right + 1],
                    pixelByteArray[right]);
                _matrix[5] = _matrix[3] = new PixelInformation(right / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[top + 3], pixelByteArray[top + 2], pixelByteArray[top + 1],
                    pixelByteArray[top]);
                _matrix[1] = _matrix[7] = new PixelInformation(top / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
            }
            else if (isBottomPosition)
            {
                // Last pixel: top-right and bottom-left both lie outside, so both get the centre;
                // the rest mirror top-left, top and left.
                color = Color.FromArgb(pixelByteArray[pixelIndex + 3], pixelByteArray[pixelIndex + 2], pixelByteArray[pixelIndex + 1],
                    pixelByteArray[pixelIndex]);
                _matrix[2] = _matrix[6] = new PixelInformation(pixelIndex / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[topLeft + 3], pixelByteArray[topLeft + 2], pixelByteArray[topLeft + 1],
                    pixelByteArray[topLeft]);
                _matrix[0] = _matrix[8] = new PixelInformation(topLeft / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[top + 3], pixelByteArray[top + 2], pixelByteArray[top + 1],
                    pixelByteArray[top]);
                _matrix[1] = _matrix[7] = new PixelInformation(top / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[left + 3], pixelByteArray[left + 2], pixelByteArray[left + 1],
                    pixelByteArray[left]);
                _matrix[3] = _matrix[5] = new PixelInformation(left / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
            }
            else if (isTopLeftPosition)
            {
                // First column of a middle row: the left column mirrors the right column, while
                // top and bottom are real and stored once.
                color = Color.FromArgb(pixelByteArray[bottomRight + 3], pixelByteArray[bottomRight + 2], pixelByteArray[bottomRight + 1],
                    pixelByteArray[bottomRight]);
                _matrix[8] = _matrix[6] = new PixelInformation(bottomRight / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[topRight + 3], pixelByteArray[topRight + 2], pixelByteArray[topRight + 1],
                    pixelByteArray[topRight]);
                _matrix[2] = _matrix[0] = new PixelInformation(topRight / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[right + 3], pixelByteArray[right + 2], pixelByteArray[right + 1],
                    pixelByteArray[right]);
                _matrix[5] = _matrix[3] = new PixelInformation(right / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[top + 3], pixelByteArray[top + 2], pixelByteArray[top + 1],
                    pixelByteArray[top]);
                _matrix[1] = new PixelInformation(top / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[bottom + 3], pixelByteArray[bottom + 2], pixelByteArray[bottom + 1],
                    pixelByteArray[bottom]);
                _matrix[7] = new PixelInformation(bottom / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
            }
            else if (isBottomRightPosition)
            {
                // Last column of a middle row: the right column mirrors the left column, while top
                // and bottom are real.
                color = Color.FromArgb(pixelByteArray[bottomLeft + 3], pixelByteArray[bottomLeft + 2], pixelByteArray[bottomLeft + 1],
                    pixelByteArray[bottomLeft]);
                _matrix[6] = _matrix[8] = new PixelInformation(bottomLeft / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[topLeft + 3], pixelByteArray[topLeft + 2], pixelByteArray[topLeft + 1],
                    pixelByteArray[topLeft]);
                _matrix[0] = _matrix[2] = new PixelInformation(topLeft / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[left + 3], pixelByteArray[left + 2], pixelByteArray[left + 1],
                    pixelByteArray[left]);
                _matrix[3] = _matrix[5] = new PixelInformation(left / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[top + 3], pixelByteArray[top + 2], pixelByteArray[top + 1],
                    pixelByteArray[top]);
                _matrix[1] = new PixelInformation(top / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[bottom + 3], pixelByteArray[bottom + 2], pixelByteArray[bottom + 1],
                    pixelByteArray[bottom]);
                _matrix[7] = new PixelInformation(bottom / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
            }
            else if (isTopPixelIndex)
            {
                // First row away from the corners: the top row mirrors the bottom row, while left
                // and right are real.
                color = Color.FromArgb(pixelByteArray[bottomLeft + 3], pixelByteArray[bottomLeft + 2], pixelByteArray[bottomLeft + 1],
                    pixelByteArray[bottomLeft]);
                _matrix[6] = _matrix[0] = new PixelInformation(bottomLeft / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[bottomRight + 3], pixelByteArray[bottomRight + 2], pixelByteArray[bottomRight + 1],
                    pixelByteArray[bottomRight]);
                _matrix[8] = _matrix[2] = new PixelInformation(bottomRight / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[bottom + 3], pixelByteArray[bottom + 2], pixelByteArray[bottom + 1],
                    pixelByteArray[bottom]);
                _matrix[7] = _matrix[1] = new PixelInformation(bottom / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[left + 3], pixelByteArray[left + 2], pixelByteArray[left + 1],
                    pixelByteArray[left]);
                _matrix[3] = new PixelInformation(left / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[right + 3], pixelByteArray[right + 2], pixelByteArray[right + 1],
                    pixelByteArray[right]);
                _matrix[5] = new PixelInformation(right / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
            }
            else if (isBottomPixelIndex)
            {
                // Last row away from the corners: the bottom row mirrors the top row, while left
                // and right are real.
                color = Color.FromArgb(pixelByteArray[topRight + 3], pixelByteArray[topRight + 2], pixelByteArray[topRight + 1],
                    pixelByteArray[topRight]);
                _matrix[2] = _matrix[8] = new PixelInformation(topRight / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[topLeft + 3], pixelByteArray[topLeft + 2], pixelByteArray[topLeft + 1],
                    pixelByteArray[topLeft]);
                _matrix[0] = _matrix[6] = new PixelInformation(topLeft / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[top + 3], pixelByteArray[top + 2], pixelByteArray[top + 1],
                    pixelByteArray[top]);
                _matrix[1] = _matrix[7] = new PixelInformation(top / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[left + 3], pixelByteArray[left + 2], pixelByteArray[left + 1],
                    pixelByteArray[left]);
                _matrix[3] = new PixelInformation(left / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[right + 3], pixelByteArray[right + 2], pixelByteArray[right + 1],
                   pixelByteArray[right]);
                _matrix[5] = new PixelInformation(right / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
            }
            else
            {
                // Interior pixel: all eight neighbours exist and each is stored once, so no slot
                // is weighted twice.
                color = Color.FromArgb(pixelByteArray[topLeft + 3], pixelByteArray[topLeft + 2], pixelByteArray[topLeft + 1],
                    pixelByteArray[topLeft]);
                _matrix[0] = new PixelInformation(topLeft / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[top + 3], pixelByteArray[top + 2], pixelByteArray[top + 1],
                    pixelByteArray[top]);
                _matrix[1] = new PixelInformation(top / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[topRight + 3], pixelByteArray[topRight + 2], pixelByteArray[topRight + 1],
                    pixelByteArray[topRight]);
                _matrix[2] = new PixelInformation(topRight / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[left + 3], pixelByteArray[left + 2], pixelByteArray[left + 1],
                    pixelByteArray[left]);
                _matrix[3] = new PixelInformation(left / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[right + 3], pixelByteArray[right + 2], pixelByteArray[right + 1],
                    pixelByteArray[right]);
                _matrix[5] = new PixelInformation(right / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[bottomLeft + 3], pixelByteArray[bottomLeft + 2], pixelByteArray[bottomLeft + 1],
                    pixelByteArray[bottomLeft]);
                _matrix[6] = new PixelInformation(bottomLeft / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[bottom + 3], pixelByteArray[bottom + 2], pixelByteArray[bottom + 1],
                    pixelByteArray[bottom]);
                _matrix[7] = new PixelInformation(bottom / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
                color = Color.FromArgb(pixelByteArray[bottomRight + 3], pixelByteArray[bottomRight + 2], pixelByteArray[bottomRight + 1],
                    pixelByteArray[bottomRight]);
                _matrix[8] = new PixelInformation(bottomRight / 4, PixelInformation.EuclideanDifference(_matrix[4].PixelColor,
                    color)) { PixelColor = color };
            }
        }

        /// <summary>
        /// Needs a prior MatrixFormation call, because it reads _matrix. It returns the replacement
        /// colour: the average of the peer group, or the centre colour when the group is empty.
        /// </summary>
        public Color CalculatePeerGroupSize(double thresholdValue)
        {
            // Sorting a copy leaves _matrix in window order, so the position properties still
            // report the right neighbours after this call.
            var rankedPixels = SortAndRank(_matrix);
            _peerGroup = GetPixelRange(rankedPixels, thresholdValue);

            return PeerGroupAverage(_peerGroup);
        }

        private static List<PixelInformation> SortAndRank(IList<PixelInformation> matrix)
        {
            // ToList copies the nine entries. Sort uses PixelInformation's default comparison, and
            // List.Sort throws InvalidOperationException if the type has none.
            var rankedPixels = matrix.ToList();
            rankedPixels.Sort();

            return rankedPixels;
        }

        /// <summary>
        /// This walks up the ranked list and adds each pixel whose next neighbour is within the
        /// threshold, by Difference (the distance to the centre colour). It stops at the first gap
        /// of at least the threshold. For example, with differences 10, 12, 30 and a threshold of 5,
        /// the result holds only the pixel with difference 10. The last ranked pixel is never added, so the result holds at most
        /// 8 entries.
        /// </summary>
        private static List<PixelInformation> GetPixelRange(IList<PixelInformation> rankedPixels, double thresholdValue)
        {
            var pixels = new List<PixelInformation>();
            var index = 0;
            // Stopping at Count - 1 keeps index + 1 in range; a list with one entry or none yields
            // an empty result.
            while (index < rankedPixels.Count - 1)
            {
                // The cast truncates the threshold, so 5.9 acts as 5. Any threshold below 1
                // becomes 0, and because an absolute value is always at least 0 the first
                // comparison stops the walk with an empty list.
                if (Math.Abs(rankedPixels[index + 1].Difference - rankedPixels[index].Difference) >= (int)thresholdValue)
                {
                    return pixels;
                }
                pixels.Add(rankedPixels[index]);
                index += 1;
            }
            return pixels;
        }

        /// <summary>
        /// The average runs over the peer group only; the centre counts just when it appears among
        /// the ranked entries that were kept.
        /// </summary>
        private Color PeerGroupAverage(List<PixelInformation> pixelRange)
        {
            var color = new Color();
            var r = 0;
            var g = 0;
            var b = 0;
            // An empty group, from a truncated threshold of 0 or a first gap already at the
            // threshold, leaves the pixel as it was, alpha included.
            if (pixelRange.Count == 0)
            {
                return _matrix[4].PixelColor;
            }
            // Sums fit easily in int: at most eight entries of 255 give 2040. Mirrored entries
            // that made it into the group add their colour twice.
            for (int index = 0; index < pixelRange.Count; index++)
            {
                r += pixelRange[index].PixelColor.R;
                g += pixelRange[index].PixelColor.G;
                b += pixelRange[index].PixelColor.B;
            }

            // Alpha is forced opaque whatever the source pixels' alpha was.
            color.A = byte.MaxValue;
            // Integer division truncates: red values 10 and 11 give 21 / 2 = 10. The average can
            // never exceed 255, so the byte cast cannot wrap.
            color.R = (byte)(r / pixelRange.Count);
            color.G = (byte)(g / pixelRange.Count);
            color.B = (byte)(b / pixelRange.Count);

            return color;
        }

        /// <summary>
        /// These properties read the window from the last MatrixFormation call and throw
        /// NullReferenceException before the first one. A mirrored slot returns the same object as
        /// its partner, so TopLeft and BottomRight can be one instance.
        /// </summary>
        public PixelInformation TopLeft { get { return _matrix[0]; } }
        public PixelInformation TopMid { get { return _matrix[1]; } }
        public PixelInformation TopRight { get { return _matrix[2]; } }
        public PixelInformation MidLeft { get { return _matrix[3]; } }
        public PixelInformation Center { get { return _matrix[4]; } }
        public PixelInformation MidRight { get { return _matrix[5]; } }
        public PixelInformation BottomLeft { get { return _matrix[6]; } }
        public PixelInformation BottomMid { get { return _matrix[7]; } }
        public PixelInformation BottomRight { get { return _matrix[8]; } }
    }
}
