using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The shaping interface class.
    /// </summary>
    [Guid("298294ED-B090-4A78-B96E-B7AE37AE2F8E")]    
    public interface IShaping
    {
        #region properties

        /// <summary>
        /// Gets the grading point business class.
        /// </summary>
        IGradingPointBusiness GradingPointBusiness
        {
            // Read-only, so callers use the provided instance and cannot replace it.
            get;
        }

        /// <summary>
        /// Gets the grading point grouping business class.
        /// </summary>
        IGradingPointGroupingBusiness GradingPointGroupingBusiness
        {
            // Read-only accessor for grouping grading points.
            get;
        }

        /// <summary>
        /// Gets the rearrange business class.
        /// </summary>
        IRearrangeBusiness RearrangeBusiness
        {
            // Read-only accessor for the rearrange logic.
            get;
        }

        /// <summary>
        /// Gets the grading properties business class.
        /// </summary>
        IGradingPropertiesBusiness GradingPropertiesBusiness
        {
            // Read-only accessor for grading properties.
            get;
        }

        /// <summary>
        /// Gets the measurement business class.
        /// </summary>
        IMeasurementBusiness MeasurementBusiness
        {
            // Read-only accessor for measurement logic.
            get;
        }

        /// <summary>
        /// Gets the shape mark business class.
        /// </summary>
        IShapeMarkBusiness ShapeMarkBusiness
        {
            // Read-only accessor for mark logic that depends on lines.
            get;
        }

        /// <summary>
        /// Gets the single shape business
        /// </summary>
        ISingleShapeBusiness SingleShapeBusiness
        {
            // Read-only accessor for editing a single shape.
            get;
        }

        /// <summary>
        /// Gets the stepping info business
        /// </summary>
        ISteppingInfoBusiness SteppingInfoBusiness
        {
            // Read-only accessor for stepping information text.
            get;
        }

        /// <summary>
        /// Gets the stitch density business class.
        /// </summary>
        IStitchDensityBusiness StitchDensityBusiness
        {
            // Read-only accessor for stitch density updates.
            get;
        }


        /// <summary>
        /// Gets the fabric piece business
        /// </summary>
        IFabricPieceBusiness FabricPieceBusiness
        {
            // Read-only accessor for fabric pieces.
            get;
        }

        /// <summary>
        /// Gets the yarn manager, which refreshes the yarn to colour assignments of a shape
        /// (the print job does so before it prints the yarn table).
        /// </summary>
        IYarnManager YarnManager
        {
            get;
        }

        /// <summary>
        /// Gets the shape size business
        /// </summary>
        IShapeSizeBusiness ShapeSizeBusiness
        {
            // Read-only accessor for creating, removing and moving sizes.
            get;
        }

        /// <summary>
        /// Gets the control dimensioning business class
        /// </summary>
        IControlDimensioningBusiness ControlDimensioningBusiness
        {
            // Read-only accessor for control dimensioning.
            get;
        }

        /// <summary>
        /// Gets the knitting range business class
        /// </summary>
        IKnittingRangeBusiness KnittingRangeBusiness
        {
            // Read-only accessor for knitting ranges.
            get;
        }

        /// <summary>
        /// Gives the business logic that places knitting ranges; read-only, like the other
        /// accessors here.
        /// </summary>
        IKnittingRangePlacementBusiness KnittingRangePlacementBusiness
        {
            // There is no setter, so the instance is fixed by the implementation.
            get;
        }

        #endregion

        #region methods

        /// <summary>
        /// Creates a new complete grading shape.
        /// </summary>
        /// <param name="shapeDataViewModel">The 'ShapeDataViewModel'.</param>
        void InitNewGradingShape(IShapeDataViewModel shapeDataViewModel);

        /// <summary>
        /// Method for initial executing of the Shape Used Flag Checker. Affects after every loading of the file ".shp".
        /// </summary>
        /// <param name="shapeDataViewModel">The 'ShapeData'.</param>
        void RunUsedFlagChecker(IShapeDataViewModel shapeDataViewModel);

        /// <summary>
        /// Method for conversion of the file loaded from data base - to status of the current version of the program "Lanvemex Studio".
        /// </summary>
        /// <param name="shapeDataViewModel">The 'ShapeData'.</param>
        void FileConversion(IShapeDataViewModel shapeDataViewModel);

        /// <summary>
        /// Updates the telrozo templates. Changes are applied to shapeDataViewModel.
        /// </summary>
        /// <param name="shapeDataViewModel">
        /// The shape data view model of the current pattern.
        /// Will be modified to reflect the changes in the telrozo templates.
        /// </param>
        /// <param name="shapeDataChange">
        /// The shape data view model which the current shape data view model should merge the telrozo templates from.
        /// </param>
        void UpdateTelrozoTemplates(IShapeDataViewModel shapeDataViewModel, IShapeDataViewModel shapeDataChange, Dictionary<Guid, Guid> changedVariations, IList<Guid> sortOrder);

        /// <summary>
        /// Updates the telrozo templates. Changes are applied to shapeDataViewModel.
        /// </summary>
        /// <param name="shapeDataViewModel">
        /// The shape data view model of the current pattern.
        /// Will be modified to reflect the changes in the telrozo templates.
        /// </param>
        /// <param name="shapeDataChange">
        /// The shape data view model which the current shape data view model should merge the telrozo templates from.
        /// </param>
        void UpdateTelrozoTemplates(IShapeDataViewModel shapeDataViewModel, IShapeDataViewModel shapeDataChange);
        #endregion

        /// <summary>
        /// The defaults of shape elements by type (their tension ratio).
        /// </summary>
        IShapeElementDefaults ElementDefaults { get; }

        /// <summary>
        /// The importer that takes the shapes of imported shape data into a fabric piece.
        /// </summary>
        IShapeImporter ShapeImporter { get; }
    }
}
