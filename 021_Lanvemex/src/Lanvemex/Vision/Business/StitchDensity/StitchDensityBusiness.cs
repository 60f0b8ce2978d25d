/*
 * Passes a changed stitch density entry on to the grading data that refers to it.
 * UpdateStitchDensity reacts only to needle or row edits on secondary-to-primary assignments and
 * hands these to updateSecondarys. updateSecondarys first recomputes fabric piece sizes for the
 * shape data. It then refreshes the fabric pieces and knitting ranges that reference the entry,
 * and can optionally rebuild every shape line.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Vision.Business.Shape;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Vision.Business.StitchDensity
{
    using PatternBusiness = Lanvemex.Components.Business.PatternBusiness;

    internal sealed class StitchDensityBusiness : IStitchDensityBusiness
    {
        /// <summary>
        /// Shared pattern business; every update below is delegated to it or to one of its
        /// services.
        /// </summary>
        private readonly PatternBusiness pb;
        public StitchDensityBusiness(PatternBusiness pb)
        {
            this.pb = pb;
        }

        #region IStitchDensityBusiness Members

        /// <summary>
        /// Changes to any other property, and entries that aren't secondary-to-primary, cause no
        /// update at all. Shape lines are never rebuilt from this path because it passes false.
        /// </summary>
        public void UpdateStitchDensity(ITableItemStitchDensityViewModel changedTableItemStitchDensityViewModel, TableItemRefStitchDensityProperties changedValue)
        {
            if (changedValue == TableItemRefStitchDensityProperties.Needles ||
                changedValue == TableItemRefStitchDensityProperties.Rows)
            {
                if (changedTableItemStitchDensityViewModel.IsSecondaryToPrimaryAssignment())
                    this.updateSecondarys(changedTableItemStitchDensityViewModel, false);
            }
        }

        /// <summary>
        /// Passing true for updateAlsoLines also reruns UpdateShapeLine for every single shape of
        /// all groups, in addition to the piece and range updates.
        /// </summary>
        internal void updateSecondarys(ITableItemStitchDensityViewModel stitchDensityItemForRelatedUpdates, bool updateAlsoLines)
        {
            IShapeDataViewModel shapeData = stitchDensityItemForRelatedUpdates.ShapeDataViewModel;

            // Sizes for the whole shape data are recomputed before the per-piece property updates
            // below.
            pb.UpdateFabricPiecesSizeShapeKnittingForStitchDensity(shapeData);
            foreach (ITableItemFabricPieceViewModel FabricPiece in shapeData.GradingDataViewModel.TableFabricPieceViewModel.Items)
            {
                // Matching is by reference. A piece that uses the entry as its pattern density or
                // as its start density gets the same StitchDensityPatternKey update.
                if (FabricPiece.StitchDensityPatternViewModel == stitchDensityItemForRelatedUpdates ||
                    FabricPiece.StitchDensityStartViewModel == stitchDensityItemForRelatedUpdates)
                    pb.FabricPieceBusiness.UpdateFabricPieceProperty(FabricPiece, TableItemRefFabricPieceProperties.StitchDensityPatternKey);
            }

            //update KnittingRanges
            foreach (ITableItemKnittingRangeViewModel item in shapeData.GradingDataViewModel.TableKnittingRangeViewModel.Items)
	        {
                    // Only ranges whose density is this exact entry are refreshed, through their
                    // StitchDensityKey property.
                    if (item.StitchDensityViewModel == stitchDensityItemForRelatedUpdates)
                        pb.KnittingRangeBusiness.UpdateKnittingRange(item, TableItemRefKnittingRangeProperties.StitchDensityKey);
	        }

            if (updateAlsoLines)
            {
                // Shapes come from the underlying shape data and are mapped to their view models
                // through shapeData.
                IEnumerable<ISingleShapeViewModel> singleShapeViewModels = shapeData.ShapeData.GetSingleShapesOfAllGroups().Select(shapeData.GetSingleShapeViewModel);
                foreach (ISingleShapeViewModel singleShapeViewModel in singleShapeViewModels)
                {
                    pb.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, true, true, true, null);
                }
            }
        }

        #endregion
    }
}
