/*
 * Keeps a tool window's view model in step with the global selection of line dependent shape
 * marks. The constructor subscribes to the selection service's SelectedItemsChanged and
 * synchronizes once, and each later change synchronizes again. Synchronizing keeps a mark only
 * when exactly one is selected and wraps it in a row wrapper over a new shape mark table view
 * model for that mark's line, cleaning up the previous wrapper. Title follows the wrapped mark's
 * name and is re-announced through TitleChanged. Cleanup detaches from the selection service.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Tables;
using Lanvemex.Components.UI.Tables.ShapeMark;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// View model of the mark properties tool window: the properties of the one selected line
    /// dependent shape mark, edited through the shape mark table's row wrapper (which calculates
    /// the mark's line again after a change; a free mark has no line, so it is not taken).
    /// </summary>
    public class ShapeMarkPropertiesControlViewModel : ViewModelBase
    {
        private TableItemShapeMarkWrapperViewModel selectedShapeMark;

        public ShapeMarkPropertiesControlViewModel()
        {
            // When the top level presenter is not IShapeData, null is handed to the factory.
            var patternData = this.GlobalStatus.TopLevelDataPresenter as IShapeData;
            this.ShapeDataViewModel = ViewModel.Factory.GetShapeDataViewModel(patternData);
            this.GlobalStatus.TelrozoSelectionService.SelectedLineDependentShapeMarkViewModels.SelectedItemsChanged += this.OnSelectedShapeMarksChanged;
            // Synchronizing here picks up a mark that was already selected before this view model
            // existed.
            this.SynchronizeSelectedShapeMarkWithGlobalStatus();
        }

        /// <summary>
        /// Gets the GlobalStatus.
        /// </summary>
        public IGlobalStatus GlobalStatus { get; } = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

        public IShapeDataViewModel ShapeDataViewModel { get; }

        /// <summary>
        /// Gets the selected line dependent shape mark, or null when none or several are selected.
        /// </summary>
        public TableItemShapeMarkWrapperViewModel SelectedShapeMark
        {
            get
            {
                return this.selectedShapeMark;
            }
        }

        public bool IsShapeMarkSelected
        {
            get
            {
                return this.selectedShapeMark != null;
            }
        }

        public ActionRibbonCommand UpdateShapeMarkInOtherSizesCommand
        {
            get
            {
                return this.GlobalStatus.TelrozoSelectionService.ApplyShapeMarkFreeInOtherSizesCommand;
            }
        }

        public ActionRibbonCommand CopyAttributesToMirroredShapeMarkCommand
        {
            get
            {
                return this.GlobalStatus.TelrozoSelectionService.CopyShapeMarkFreeAttributesToMirroredShapeMarkCommand;
            }
        }

        /// <summary>
        /// Gets the title: the name of the selected mark.
        /// </summary>
        public string Title
        {
            get
            {
                return this.selectedShapeMark?.ItemViewModel.Name ?? string.Empty;
            }
        }

        public override void Cleanup()
        {
            this.selectedShapeMark?.Cleanup();
            // The selection service's event holds a reference to this view model until it is
            // removed here.
            this.GlobalStatus.TelrozoSelectionService.SelectedLineDependentShapeMarkViewModels.SelectedItemsChanged -= this.OnSelectedShapeMarksChanged;
            base.Cleanup();
        }

        public override void OnLanguageChanged()
        {
            this.OnTitleChanged();
            base.OnLanguageChanged();
        }

        /// <summary>
        /// Raises both the event, for the controller's Title, and PropertyChanged, for bindings.
        /// </summary>
        protected virtual void OnTitleChanged()
        {
            this.TitleChanged?.Invoke(this, EventArgs.Empty);
            this.OnPropertyChanged(() => this.Title);
        }

        private void OnSelectedShapeMarksChanged(object sender, EventArgs<IEnumerable<ITableItemShapeMarkViewModel>> eventArgs)
        {
            this.SynchronizeSelectedShapeMarkWithGlobalStatus();
        }

        private void SynchronizeSelectedShapeMarkWithGlobalStatus()
        {
            var lineDependentShapeMarks = this.GlobalStatus.TelrozoSelectionService.SelectedLineDependentShapeMarkViewModels.SelectedItems.ToList();
            // One selected mark gives that mark; none, or two and more, give null.
            var shapeMark = lineDependentShapeMarks.Count == 1 ? lineDependentShapeMarks[0] : null;
            // Compares by reference, so the same mark keeps its wrapper; null against null also
            // leaves everything as it is.
            if (this.selectedShapeMark?.ItemViewModel != shapeMark)
            {
                // The old wrapper is cleaned up before it is dropped, whether or not a new one
                // follows.
                this.selectedShapeMark?.Cleanup();
                this.selectedShapeMark = null;
                if (shapeMark != null)
                {
                    // The parent table view model is built over the mark's own line.
                    var parentViewModel = new TableShapeMarkControlViewModel(this.ShapeDataViewModel, shapeMark.TableItemShapeLineViewModel, true);
                    this.selectedShapeMark = new TableItemShapeMarkWrapperViewModel(parentViewModel, shapeMark);
                }

                this.OnPropertyChanged(() => this.SelectedShapeMark);
                this.OnPropertyChanged(() => this.IsShapeMarkSelected);
            }

            // Runs after every synchronization, including when the selected mark stays the same.
            this.OnTitleChanged();
        }

        /// <summary>
        /// Occurs on title change.
        /// </summary>
        public event EventHandler TitleChanged;
    }
}
