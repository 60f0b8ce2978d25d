#region Using Directives

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Extensions;

#endregion

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    /// <summary>
    /// The grading points group view model.
    /// </summary>
    public class GradingPointsGroupViewModel : SingleShapePartViewModel
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GradingPointsGroupViewModel"/> class.
        /// </summary>
        /// <param name="telrozoSingleShapeViewModel">
        /// The telrozo single shape view model.
        /// </param>
        /// <param name="tableItemGradingPointGroupingViewModel">
        /// The table item grading point grouping view model.
        /// </param>
        public GradingPointsGroupViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel,ITableItemGradingPointGroupingViewModel tableItemGradingPointGroupingViewModel) : 
            base(telrozoSingleShapeViewModel)
        {
            TableItemGradingPointGroupingViewModel = tableItemGradingPointGroupingViewModel;
            // The group and each of its points are subscribed here; Cleanup detaches from the same
            // collection, so points added later are never subscribed and points removed before
            // Cleanup are never detached.
            TableItemGradingPointGroupingViewModel.ItemChanged += TableItemGradingPointGroupingViewModelOnItemChanged;

            foreach (var gradingPoint in TableItemGradingPointGroupingViewModel.GradingPointCollection)
            {
               gradingPoint.ItemChanged += TableItemGradingPointViewModelOnItemChanged;
            }

            // The bounding rectangle and moving direction are computed once; changes only flag the
            // shape for a group update.
            BoundingRect = CalculateBoundingRect();
            MovingFixedDirectionType = GradingPointHelper.GetMovingFixedDirectionTypeOfGradingPointGroup(TableItemGradingPointGroupingViewModel);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the bounding rect.
        /// </summary>
        public Rect BoundingRect
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the table item grading point grouping view model.
        /// </summary>
        public ITableItemGradingPointGroupingViewModel TableItemGradingPointGroupingViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the moving fixed direction type.
        /// </summary>
        internal FixedDirectionType MovingFixedDirectionType
        {
            get;
            set;
        }
        #endregion

        #region Methods

        /// <inheritdoc />
        public override void Cleanup()
        {
            foreach (var gradingPoint in TableItemGradingPointGroupingViewModel.GradingPointCollection)
            {
                gradingPoint.ItemChanged -= TableItemGradingPointViewModelOnItemChanged;
            }

            TableItemGradingPointGroupingViewModel.ItemChanged -= TableItemGradingPointGroupingViewModelOnItemChanged;
            base.Cleanup();
        }

        /// <inheritdoc />
        protected override IEnumerable<ActionRibbonCommand> CreateActions()
        {
            yield return new ActionRibbonCommand(this.OnUngroupCommand_Executed, (object _) => true, true)
            {
                LabelTranslationKey = "SingleShapeBox_Ungroup_Gradingpoints"
            };

            // The sequence ends with a null entry after the ungroup command, so consumers of the
            // actions must handle null items.
            yield return null;
        }
        
        /// <summary>
        /// Calculates the bounding rect.
        /// </summary>
        /// <returns>
        /// The <see cref="Rect"/>.
        /// </returns>
        private Rect CalculateBoundingRect()
        {
            IShapeSizeItemViewModel shapeSizeItemViewModel = this.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeSizeItemViewModel;

             // Absolute positions are resolved for the shape's current size, so the rectangle
             // follows the active size.
             List<Point> points = TableItemGradingPointGroupingViewModel.GradingPointCollection.Select(c => c.GetRefPositionInfoBaseVm(shapeSizeItemViewModel).AbsolutePositionInCm).ToList();
             
             // Y is inverted to move from cm coordinates to screen orientation, so the min-X/max-Y
             // corner becomes top-left. Each corner is then pushed out by 1, for example points
             // from (0,0) to (10,5) give corners (-1,-6) and (11,1).
             return new Rect(
                 PointExtension.Subtract(PointExtension.InvertY(points.MinXMaxY()), 1), 
                 PointExtension.Addition(PointExtension.InvertY(points.MaxXMinY()), 1));
        }

        /// <summary>
        /// Ungroups this TableItemGradingPointGroupingViewModel.
        /// </summary>
        private void OnUngroupCommand_Executed()
        {
            using (new TransactionUnit(TransactionId.UnGroupGradingPoints))
            {
                // Only this group is passed to the grouping business, inside one ungroup
                // transaction.
                TelrozoSingleShapeViewModel.Shaping.GradingPointGroupingBusiness.UnGroupGradingPoints(new [] { TableItemGradingPointGroupingViewModel });
            }
        }

        /// <summary>
        /// Event method which is called if the TableItemGradingPointGroupingViewModel changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void TableItemGradingPointGroupingViewModelOnItemChanged(object sender, EventArgs<TableItemRefGradingPointGroupingProperties> e)
        {
            TableItemRefGradingPointGroupingProperties arg = e.Argument;
            switch (arg)
            {
                // Name, membership and position changes of the group flag the group for refresh;
                // other properties are ignored.
                case TableItemRefGradingPointGroupingProperties.Name:
                case TableItemRefGradingPointGroupingProperties.GradingPointKeys:
                case TableItemRefGradingPointGroupingProperties.PositionInfoInTableItemGradingPointGroup:
                    TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.GradingPointsGroups;
                    break;
            }
        }

        /// <summary>
        /// Event method which is called if the TableItemGradingPointViewModel changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void TableItemGradingPointViewModelOnItemChanged(object sender, EventArgs<TableItemRefGradingPointProperties> e)
        {
            // Any property change of a member point flags the group for refresh, since it may move
            // the bounding rectangle.
            TelrozoSingleShapeViewModel.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.GradingPointsGroups;
        }

        #endregion
      
    }
}
