/*
 * Wraps a row range mark selection view and its view model for a host. The constructor builds the
 * view model and sets it as DataContext of the lazily created view. Setting KnittingElementData
 * rebuilds the mark groups. The Changed event, the selected keys and the non-empty groups are read
 * straight from the view model.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;

#endregion

namespace Lanvemex.Components.UI.UserControls
{
    public class RowRangeMarkSelectionController : IRowRangeMarkSelectionController, ICleanup
    {
        private RowRangeMarkSelectionViewModel viewModel;
        private RowRangeMarkSelectionView view;
        /// <summary>
        /// Subscriptions are stored on the view model's event, which is raised when groups are
        /// rebuilt or a selection takes effect.
        /// </summary>
        public event EventHandler Changed
        {
            add => this.viewModel.Changed += value;
            remove => this.viewModel.Changed -= value;
        }

        public RowRangeMarkSelectionController()
        {
            this.Init();
        }

        public FrameworkElement View => this.view ?? (this.view = new RowRangeMarkSelectionView());

        public Data.PatternData.KnittingElement.IKnittingElementData KnittingElementData
        {
            set { this.viewModel.KnittingElementData = value; }
        }

        public Key16[] RowRangeMarksKeys => this.viewModel.SelectedRowRangeMarksKeys;

        /// <summary>
        /// Groups whose ListCollectionView is empty are left out.
        /// </summary>
        public IEnumerable<IRowRangeMarkGroupItem> RowRangeMarkGroups => this.viewModel.RowRangeMarks.Where(itm => !itm.ListCollectionView.IsEmpty);

        public void Cleanup()
        {
            this.viewModel.Cleanup();
        }

        public void InitializeRowRangeMarks(IList<Key16> rowRangeMarkKeys)
        {
            this.viewModel.InitializeRowRangeMarks(rowRangeMarkKeys);
        }

        private void Init()
        {
            this.viewModel = new RowRangeMarkSelectionViewModel();
            this.View.DataContext = this.viewModel;
        }
    }
}
