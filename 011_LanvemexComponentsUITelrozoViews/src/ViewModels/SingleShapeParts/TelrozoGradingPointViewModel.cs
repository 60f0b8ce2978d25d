#region Using Directives

using Lanvemex.Components.Business;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;

#endregion

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    /// <summary>
    /// The grading point view model.
    /// </summary>
    public class TelrozoGradingPointViewModel : PointViewModelBase, ITelrozoGradingPoint
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TelrozoGradingPointViewModel"/> class.
        /// </summary>
        /// <param name="telrozoSingleShapeViewModel">
        /// The telrozo single shape view model.
        /// </param>
        /// <param name="tableItemGradingPointViewModel">
        /// The table item grading point view model.
        /// </param>
        public TelrozoGradingPointViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, ITableItemGradingPointViewModel tableItemGradingPointViewModel) 
            : base(telrozoSingleShapeViewModel)
        {
            // The table item is assigned before InitGradingPoint so that it is already set when
            // the point state is initialised.
            TableItemGradingPointViewModel = tableItemGradingPointViewModel;
            // InitGradingPoint receives this instance together with the table item, so the
            // dependency, mirroring, direction and removability flags here are set there, not by
            // callers.
            GradingPointHelper.InitGradingPoint(this, tableItemGradingPointViewModel);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether this point has vertical orientation dependency.
        /// </summary>
        public bool HasVerticalOrientationDependency
        {
            get; 
            set;
        }

        /// <inheritdoc />
        public bool HasHorizontalOrientationDependency
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this grading point is the last grading point.
        /// </summary>
        public bool IsLastGradingPoint
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is mirrored on the optional axis.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is mirrored on the optional axis; otherwise, <c>false</c>.
        /// </value>
        public bool IsMirroredOnOptionalAxis
        {
            get;
            set;
        }

        /// <inheritdoc />
        public bool IsMirroredOnVerticalOriginAxis
        {
            get;
            set;
        }

        /// <inheritdoc />
        public bool HasVerticalSymmetryAxis
        {
            get;
            set;
        }

        /// <inheritdoc />
        public bool HasHorizontalSymmetryAxis
        {
            get;
            set;
        }

        /// <inheritdoc />
        public ITableItemGradingPointViewModel TableItemGradingPointViewModel
        {
            // Get-only: a grading point stays tied to the single table item passed to the
            // constructor.
            get;
        }

        /// <inheritdoc />
        public bool HasPositionDependency
        {
            get;
            set;
        }

        /// <inheritdoc />
        public bool HasMirroringDependency
        {
            get;
            set;
        }

        /// <inheritdoc />
        public bool HasAxisDependency
        {
            get;
            set;
        }

        /// <inheritdoc />
        public FixedDirectionType FixedDirectionTypeOfPoint
        {
            get;
            set;
        }

        /// <inheritdoc />
        public FixedDirectionType FixedDirectionTypeOfGroup
        {
            get;
            set;
        }

        /// <inheritdoc />
        public FixedDirectionType FixedDirectionTypeOfRelativeMovingInsideGroup
        {
            get;
            set;
        }

        /// <inheritdoc />
        public bool IsLocationLeftHalf
        {
            get;
            set;
        }

        /// <inheritdoc />
        public bool IsRemovable
        {
            get; 
            set;
        }

        /// <inheritdoc />
        public virtual int ZIndex { get; set; }

        #endregion

    }
}
