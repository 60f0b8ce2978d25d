using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members of the single shape business's range colours (CreateTableRefColor.cs)
    /// that they call.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The knitting range segments the shape shows, by the kind of reference of their placement
        /// (its shape lines, its marks on a line, its free marks): each knitting range of a placement's
        /// raster data, from the placement's first row on, with the rows its stepping takes.
        /// </summary>
        private IEnumerable<KnittingRangeSegment> TableItemsSelectedFromViewModel(bool ofShapeLines, bool ofLineMarks, bool ofFreeMarks)
        {
            var references = new List<ITableItemRefPositionInfoBaseViewModel>();
            if (ofShapeLines)
                references.AddRange(aud.TableShapeLineViewModel.Items);
            if (ofLineMarks)
                references.AddRange(aud.TableShapeMarkViewModel.Items.Where(mark => mark.TableItemShapeLineViewModel != null));
            if (ofFreeMarks)
                references.AddRange(aud.TableShapeMarkViewModel.Items.Where(mark => mark.TableItemShapeLineViewModel == null));
            var knittingRanges = aud.ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items;
            foreach (var placement in references.SelectMany(reference => reference.KnittingRangePlacementCollection))
            {
                var raster = placement.KnittingRangePlacementRasterDataViewModel;
                if (raster == null || raster.KnittingRangeTableItemKeys == null || raster.YSteppingsInStitches == null)
                    continue;
                int row = raster.YPositionInStitches;
                for (int index = 0; index < raster.KnittingRangeTableItemKeys.Length && index < raster.YSteppingsInStitches.Length; index++)
                {
                    Key16 key = raster.KnittingRangeTableItemKeys[index];
                    int rows = raster.YSteppingsInStitches[index];
                    var segment = new KnittingRangeSegment(0.0, 0.0, null, placement.Side, placement);
                    segment.KnittingRange = knittingRanges.FirstOrDefault(range => range.Key.Equals(key)) ?? placement.KnittingRangeViewModel;
                    segment.StartRow = row;
                    segment.EndRow = row + rows - 1;
                    segment.HeightInStitches = rows;
                    row += rows;
                    if (segment.KnittingRange != null)
                        yield return segment;
                }
            }
        }

        /// <summary>
        /// Whether the line counts for the linking rows' height: a main line of the shape's base element.
        /// </summary>
        private bool IsLinkingShapeLine(ITableItemShapeLineViewModel shapeLine)
        {
            return shapeLine.IsMainLine && shapeLine.ShapeElementViewModel == aud.BaseShapeElementViewModel;
        }

        /// <summary>
        /// The order the shape's lines are walked in: their sort index.
        /// </summary>
        private int ShapeLineOrder(ITableItemShapeLineViewModel shapeLine)
        {
            return shapeLine.SortIndex;
        }
    }
}
