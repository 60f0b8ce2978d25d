using System;
using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The shaping hub (<see cref="IShaping"/>, bound in the binding data): the pattern business that
    /// hands out the business classes of a grading shape, each created once with this hub as its owner,
    /// as the business classes take it (ShapeMarkBusiness(PatternBusiness pb), ...).
    /// </summary>
    internal sealed class PatternBusiness : IShaping
    {
        public PatternBusiness()
        {
            ShapeMarkBusiness = new Lanvemex.Vision.Business.Shape.ShapeMarkBusiness(this);
            StitchDensityBusiness = new Lanvemex.Vision.Business.StitchDensity.StitchDensityBusiness(this);
            MeasurementBusiness = new Lanvemex.Vision.Business.MeasurementBusiness(this);
            KnittingRangePlacementBusiness = new A.KnittingRangePlacementBusiness(this);
            KnittingRangeBusiness = new Lanvemex.Vision.KnittingRangeBusiness(this);
            YarnManager = new YarnManager();
            ControlDimensioningBusiness = new ControlDimensioningBusiness(this);
            GradingPropertiesBusiness = new A.GradingPropertiesBusiness(this);
            SteppingInfoBusiness = new SteppingInfoBusiness();
            GradingPointGroupingBusiness = new global::ViewModelFactory.Business.GradingPointGroupingBusiness(this);
            GradingPointBusiness = new GradingPointBusiness(this);
            FabricPieceBusiness = new FabricPieceBusiness(this);
            ShapeSizeBusiness = new A.ShapeSizeBusiness(this);
            RearrangeBusiness = new RearrangeBusiness(this);
            ElementDefaults = new ShapeElementDefaults();
            ShapeImporter = new ShapeImporter(this);
        }

        #region IShaping Members

        public IGradingPointBusiness GradingPointBusiness { get; }

        public IGradingPointGroupingBusiness GradingPointGroupingBusiness { get; }

        public IRearrangeBusiness RearrangeBusiness { get; }

        public IGradingPropertiesBusiness GradingPropertiesBusiness { get; }

        public IMeasurementBusiness MeasurementBusiness { get; }

        public IShapeMarkBusiness ShapeMarkBusiness { get; }

        /// <summary>
        /// Gets the single shape business (A's SingleShapeBusiness), made on first use: its fields are keyed by
        /// Key16, so making it with the hub would stop the hub where Key16 doesn't load.
        /// </summary>
        public ISingleShapeBusiness SingleShapeBusiness => singleShapeBusiness ?? (singleShapeBusiness = new A.SingleShapeBusiness(this));

        private ISingleShapeBusiness singleShapeBusiness;

        public ISteppingInfoBusiness SteppingInfoBusiness { get; }

        public IStitchDensityBusiness StitchDensityBusiness { get; }

        public IFabricPieceBusiness FabricPieceBusiness { get; }

        public IYarnManager YarnManager { get; }

        public IShapeSizeBusiness ShapeSizeBusiness { get; }

        public IControlDimensioningBusiness ControlDimensioningBusiness { get; }

        public IKnittingRangeBusiness KnittingRangeBusiness { get; }

        public IKnittingRangePlacementBusiness KnittingRangePlacementBusiness { get; }

        public IShapeElementDefaults ElementDefaults { get; }

        public IShapeImporter ShapeImporter { get; }

        /// <summary>
        /// A new grading shape built from its template gets every single shape of every size shaped
        /// (its lines rasterized), as an import's pieces are, and the marks of its grading points placed.
        /// </summary>
        public void InitNewGradingShape(IShapeDataViewModel shapeDataViewModel)
        {
            foreach (var singleShape in shapeDataViewModel.ShapeData.GetSingleShapesOfAllGroups())
            {
                SingleShapeBusiness.UpdateShapeLine(shapeDataViewModel.GetSingleShapeViewModel(singleShape), true, true, true, null);
            }
            UpdateGradingPointMarksOfAllShapes(shapeDataViewModel);
        }

        /// <summary>
        /// The shape's used flags are checked by the used flag checker of the binding data.
        /// </summary>
        public void RunUsedFlagChecker(IShapeDataViewModel shapeDataViewModel)
        {
            DependencyInjectionFactory.GetInstance<IUsedFlagChecker>().CheckGradingShapeData(shapeDataViewModel);
        }

        /// <summary>
        /// After loading, the shape points (cm) are converted to stitch points: every single shape
        /// of every size is shaped (its lines follow in stitches and are rasterized), and the single
        /// shape business places its grading point marks again.
        /// </summary>
        public void FileConversion(IShapeDataViewModel shapeDataViewModel)
        {
            UpdateFabricPiecesSizeShapeKnittingForStitchDensity(shapeDataViewModel);
            UpdateGradingPointMarksOfAllShapes(shapeDataViewModel);
        }

        /// <summary>
        /// The telrozo templates of another shape are taken over by the shape link logic: the
        /// changed variations only, in the order of their control ids.
        /// </summary>
        public void UpdateTelrozoTemplates(IShapeDataViewModel shapeDataViewModel, IShapeDataViewModel shapeDataChange, Dictionary<Guid, Guid> changedVariations, IList<Guid> sortOrder)
        {
            new Lanvemex.Vision.Ui.Logic.Shape.ShapeLinkLogic(this).RelinkChanging(shapeDataViewModel, shapeDataChange, changedVariations, sortOrder);
        }

        /// <summary>
        /// All links, formulas, measurements, fabric pieces and dimensionings of another shape are
        /// taken over by the shape link logic.
        /// </summary>
        public void UpdateTelrozoTemplates(IShapeDataViewModel shapeDataViewModel, IShapeDataViewModel shapeDataChange)
        {
            new Lanvemex.Vision.Ui.Logic.Shape.ShapeLinkLogic(this).LinkChanging(shapeDataViewModel, shapeDataChange);
        }

        #endregion

        /// <summary>
        /// Gets the business of the single shapes (the shape lines and marks of a shape).
        /// </summary>
        internal ISingleShapeBusiness ShapesBusiness => SingleShapeBusiness;

        /// <summary>
        /// Gets the single shapes of the fabric pieces as the fabric piece business copies them.
        /// </summary>
        internal ShapeRepository ShapeRepository { get; } = new ShapeRepository();

        /// <summary>
        /// Gets the placing of the fabric pieces' shape elements.
        /// </summary>
        internal ShapeElementPositioner ShapeElementPositioner => shapeElementPositioner ?? (shapeElementPositioner = new ShapeElementPositioner(this));

        private ShapeElementPositioner shapeElementPositioner;

        /// <summary>
        /// Gets the findings on the grading points.
        /// </summary>
        internal FindingBusiness FindingBusiness => findingBusiness ?? (findingBusiness = new FindingBusiness());

        private FindingBusiness findingBusiness;

        /// <summary>
        /// Gets the pattern's measurement calculation (the size business's <c>Pattern</c>): the
        /// measurement business, which sets a size's measurements and calculates its formulas.
        /// </summary>
        internal Lanvemex.Vision.Business.MeasurementBusiness Pattern => (Lanvemex.Vision.Business.MeasurementBusiness)MeasurementBusiness;

        /// <summary>
        /// Gets the yarn consumption of the shapes (the size business's).
        /// </summary>
        internal ShapeViewModelService ShapeViewModelService { get; } = new ShapeViewModelService();

        /// <summary>
        /// Gets the values a new knitting range placement takes from its fabric piece.
        /// </summary>
        internal KnittingRangeService KnittingRangeService { get; } = new KnittingRangeService();

        /// <summary>
        /// Gets how the height of a knitting range is given.
        /// </summary>
        internal KnittingRangeEvaluator KnittingRangeEvaluator { get; } = new KnittingRangeEvaluator();

        /// <summary>
        /// After a knitting range placement changed, the knitting ranges placed on the shape are updated.
        /// </summary>
        internal void UpdateKnittingRangePlacements(IShapeDataViewModel shapeDataViewModel)
        {
            KnittingRangeBusiness.UpdateAllKnittingRanges(shapeDataViewModel);
        }

        /// <summary>
        /// Gets the business of the global status.
        /// </summary>
        internal GlobalStatusBusiness GlobalStatusBusiness { get; } = new GlobalStatusBusiness();

        /// <summary>
        /// Gets or sets which blocks of a shape update (the calculation, the rasterizing) are
        /// switched off while a business changes many items at once: the single shape business
        /// saves it, sets a temporary one and puts the saved one back.
        /// </summary>
        internal Ignore IgnoreMode { get; set; }

        /// <summary>
        /// After a stitch density changed, the shape lines of every single shape follow it (in
        /// stitches), with their dependent grading points.
        /// </summary>
        internal void UpdateFabricPiecesSizeShapeKnittingForStitchDensity(IShapeDataViewModel shapeDataViewModel)
        {
            foreach (var singleShape in shapeDataViewModel.ShapeData.GetSingleShapesOfAllGroups())
            {
                ShapesBusiness.UpdateShapeLine(shapeDataViewModel.GetSingleShapeViewModel(singleShape), false, true, false, null);
            }
        }

        /// <summary>
        /// After a knitting range's length, width or stitches changed, the shape lines of every single
        /// shape of the shape follow at once, with their dependent grading points.
        /// </summary>
        internal void DirectSync(IShapeDataViewModel shapeDataViewModel)
        {
            UpdateFabricPiecesSizeShapeKnittingForStitchDensity(shapeDataViewModel);
        }

        /// <summary>
        /// After a business changed the view models of a shape, its data is marked as modified, so
        /// that it is saved.
        /// </summary>
        internal void SerializeData(IShapeDataViewModel shapeDataViewModel)
        {
            shapeDataViewModel.ShapeData.SetModified();
        }

        /// <summary>
        /// In one size, puts the grading point that moved past a fixed one (in the direction of the
        /// range) back onto the fixed one's coordinate, so that the order of the two is kept.
        /// </summary>
        internal void FixVerticalGradingPointOrderOfShapeDataSets(ITableItemGradingPointViewModel movedGradingPoint, ITableItemGradingPointViewModel fixedGradingPoint, bool isHorizontal, IShapeSizeItemViewModel shapeSizeItemViewModel)
        {
            var moved = movedGradingPoint.GetRefPositionInfoBaseVm(shapeSizeItemViewModel);
            var fixedPoint = fixedGradingPoint.GetRefPositionInfoBaseVm(shapeSizeItemViewModel);
            if (isHorizontal)
                moved.AbsolutePositionXInCm = fixedPoint.AbsolutePositionXInCm;
            else
                moved.AbsolutePositionYInCm = fixedPoint.AbsolutePositionYInCm;
        }

        /// <summary>
        /// In one size, swaps the coordinates of two grading points in the direction of the range.
        /// </summary>
        internal void SwitchVerticalGradingPointOrderOfShapeDataSets(ITableItemGradingPointViewModel firstGradingPoint, ITableItemGradingPointViewModel secondGradingPoint, bool isHorizontal, IShapeSizeItemViewModel shapeSizeItemViewModel)
        {
            var first = firstGradingPoint.GetRefPositionInfoBaseVm(shapeSizeItemViewModel);
            var second = secondGradingPoint.GetRefPositionInfoBaseVm(shapeSizeItemViewModel);
            if (isHorizontal)
            {
                var x = first.AbsolutePositionXInCm;
                first.AbsolutePositionXInCm = second.AbsolutePositionXInCm;
                second.AbsolutePositionXInCm = x;
            }
            else
            {
                var y = first.AbsolutePositionYInCm;
                first.AbsolutePositionYInCm = second.AbsolutePositionYInCm;
                second.AbsolutePositionYInCm = y;
            }
        }

        /// <summary>
        /// A fabric piece created from another shape data's piece (the shape link logic) gets the
        /// marks of its grading points placed on its single shapes, as a new grading shape does.
        /// </summary>
        internal void AddFabricPiece(ITableItemFabricPieceViewModel fabricPieceViewModel)
        {
            foreach (var singleShape in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                SingleShapeBusiness.UpdateGradingPointMarks(singleShape);
            }
        }

        private void UpdateGradingPointMarksOfAllShapes(IShapeDataViewModel shapeDataViewModel)
        {
            foreach (var singleShape in shapeDataViewModel.ShapeData.GetSingleShapesOfAllGroups())
            {
                SingleShapeBusiness.UpdateGradingPointMarks(shapeDataViewModel.GetSingleShapeViewModel(singleShape));
            }
        }
    }
}
