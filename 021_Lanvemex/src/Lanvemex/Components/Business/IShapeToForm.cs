using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The shape to form interface class.
    /// </summary>
    [Guid("02A949B8-4132-452B-BBDF-EF487F3C23D7")]
    public interface IShapeToForm
    {
        /// <summary>
        /// Creates a pattern element.
        /// </summary>
        /// <param name="sourceSingleShape">The single shape.</param>
        /// <param name="workingMode">Indicates which data should be created</param>
        bool CreateForm([NotNull] ISingleShape sourceSingleShape, FormCreationWorkingMode workingMode);

        /// <summary>
        /// Begins the create form.
        /// </summary>
        /// <param name="sourceSingleShape">The source single shape.</param>
        /// <param name="workingMode">Indicates which data should be created</param>
        /// <returns>The Task.</returns>
        [ThreadSafe]
        Task<bool> BeginCreateForm([NotNull] ISingleShape sourceSingleShape, FormCreationWorkingMode workingMode);

        /// <summary>
        /// Creates a pattern element.
        /// </summary>
        /// <param name="sourceSingleShape">The single shape.</param>
        /// <param name="workingMode">Indicates which data should be created</param>
        /// <param name="targetRaster">The target Raster</param>
        bool CreateForm([NotNull] ISingleShape sourceSingleShape, FormCreationWorkingMode workingMode, [CanBeNull] IPatternElementData targetRaster);

        /// <summary>
        /// Begins the create form.
        /// </summary>
        /// <param name="sourceSingleShape">The source single shape.</param>
        /// <param name="workingMode">Indicates which data should be created</param>
        /// <param name="targetRaster">The target Raster</param>
        /// <returns>The Task.</returns>
        [ThreadSafe]
        Task<bool> BeginCreateForm([NotNull] ISingleShape sourceSingleShape, FormCreationWorkingMode workingMode, [CanBeNull] IPatternElementData targetRaster);

        /// <summary>
        /// Creates arbitrary pattern with length for a floating form
        /// </summary>
        /// <param name="sourceSingleShape">The single shape.</param>
        /// <param name="targetRaster">The target Raster</param>
        /// <param name="floatingPattern">The floating Pattern</param>
        /// <param name="isx1Technic">Defines if notches or jacquard is used</param>
        /// <param name="workingMode">Indicates which data should be created</param>
        bool CreateFloatingForm([NotNull] ISingleShape sourceSingleShape, [CanBeNull] IPatternElementData targetRaster, [NotNull] IKnittingElementsDataPresenter floatingPattern, bool isx1Technic, FormCreationWorkingMode workingMode = FormCreationWorkingMode.ForSymbolView);

        /// <summary>
        /// Begins creation of arbitrary pattern with length for a floating form
        /// </summary>
        /// <param name="sourceSingleShape">The single shape.</param>
        /// <param name="targetRaster">The target Raster</param>
        /// <param name="floatingPattern">The floating Pattern</param>
        /// <param name="isx1Technic">Defines if notches or jacquard is used</param>
        /// <param name="workingMode">Indicates which data should be created</param>
        [ThreadSafe]
        Task<bool> BeginCreateFloatingForm([NotNull] ISingleShape sourceSingleShape, [NotNull] IPatternElementData targetRaster, [NotNull] IKnittingElementsDataPresenter floatingPattern, bool isx1Technic, FormCreationWorkingMode workingMode = FormCreationWorkingMode.ForSymbolView);

        /// <summary>
        /// Creates a pattern element.
        /// </summary>
        /// <param name="sourceSingleShape">The source ISingleShape for lines and general data.</param>
        /// <param name="sourceShapeElement">The ShapeElement for elements data.</param>
        /// <param name="workingMode">Indicates which data should be created</param>
        bool CreateForm([NotNull] ISingleShape sourceSingleShape, [NotNull] IShapeElement sourceShapeElement, FormCreationWorkingMode workingMode);

        /// <summary>
        /// Begins the create form.
        /// </summary>
        /// <param name="sourceSingleShape">The source single shape.</param>
        /// <param name="sourceShapeElement">The ShapeElement for elements data.</param>
        /// <param name="workingMode">Indicates which data should be created</param>
        /// <returns>The Task</returns>
        [ThreadSafe]
        Task<bool> BeginCreateForm([NotNull] ISingleShape sourceSingleShape, [NotNull] IShapeElement sourceShapeElement, FormCreationWorkingMode workingMode);

        /// <summary>
        /// Gets or sets a value indicating whether thumbnail update is disabled.
        /// </summary>
        bool IsThumbnailUpdateDisabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether raster element should be divided into subkeys. By default it is false
        /// </summary>
        bool IsRasteringWithSubKeys { get; set; }

        /// <summary>
        /// If this property has a value, a pickup row is generated after each press off.
        /// </summary>
        Guid? PickupAfterPressOff { get; set; }

        /// <summary>
        /// Gets the errors.
        /// </summary>
        /// <returns>List of error messages. <see cref="IEvidenceMessageBase"/></returns>
        [NotNull]
        IEnumerable<IEvidenceMessageBase> Errors { get; }

        /// <summary>
        /// All shape lines collected for rasterizing; the NotNull contract means callers get an
        /// empty sequence rather than null.
        /// </summary>
        [NotNull]
        IEnumerable<IRasterizeShapeLine> AllLines { get; }

        /// <summary>
        /// All shape elements collected for rasterizing; never null.
        /// </summary>
        [NotNull]
        IEnumerable<IRasterizeShapeElement> AllElements { get; }

        /// <summary>
        /// Marks that are rasterized without being attached to any shape line; never null.
        /// </summary>
        [NotNull]
        IEnumerable<IRasterizeShapeMark> MarksWithoutLines { get; }
    }
}
