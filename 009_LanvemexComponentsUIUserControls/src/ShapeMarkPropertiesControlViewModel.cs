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
    /// View model of the mark properties tool window: the properties of the one selected shape
    /// mark (free or line dependent), edited through the shape mark table's row wrapper.
    /// </summary>
    public class ShapeMarkPropertiesControlViewModel : ViewModelBase
    {
        private TableItemShapeMarkWrapperViewModel selectedShapeMark;
        private bool isFreeShapeMark;

        public ShapeMarkPropertiesControlViewModel()
        {
            var patternData = this.GlobalStatus.TopLevelDataPresenter as IShapeData;
            this.ShapeDataViewModel = ViewModel.Factory.GetShapeDataViewModel(patternData);
            this.GlobalStatus.TelrozoSelectionService.SelectedFreeShapeMarkViewModels.SelectedItemsChanged += this.OnSelectedShapeMarksChanged;
            this.GlobalStatus.TelrozoSelectionService.SelectedLineDependentShapeMarkViewModels.SelectedItemsChanged += this.OnSelectedShapeMarksChanged;
            this.SynchronizeSelectedShapeMarkWithGlobalStatus();
        }

        /// <summary>
        /// Gets the GlobalStatus.
        /// </summary>
        public IGlobalStatus GlobalStatus { get; } = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

        public IShapeDataViewModel ShapeDataViewModel { get; }

        /// <summary>
        /// Gets the selected shape mark, or null when none or several are selected.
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
                return this.isFreeShapeMark
                    ? this.GlobalStatus.TelrozoSelectionService.ApplyShapeMarkFreeInOtherSizesCommand
                    : this.GlobalStatus.TelrozoSelectionService.ApplyShapeMarkLineDependedInOtherSizesCommand;
            }
        }

        public ActionRibbonCommand CopyAttributesToMirroredShapeMarkCommand
        {
            get
            {
                return this.isFreeShapeMark
                    ? this.GlobalStatus.TelrozoSelectionService.CopyShapeMarkFreeAttributesToMirroredShapeMarkCommand
                    : this.GlobalStatus.TelrozoSelectionService.CopyShapeMarkLineDependedToMirroredShapeLineCommand;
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
            this.GlobalStatus.TelrozoSelectionService.SelectedFreeShapeMarkViewModels.SelectedItemsChanged -= this.OnSelectedShapeMarksChanged;
            this.GlobalStatus.TelrozoSelectionService.SelectedLineDependentShapeMarkViewModels.SelectedItemsChanged -= this.OnSelectedShapeMarksChanged;
            base.Cleanup();
        }

        public override void OnLanguageChanged()
        {
            this.OnTitleChanged();
            base.OnLanguageChanged();
        }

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
            var freeShapeMarks = this.GlobalStatus.TelrozoSelectionService.SelectedFreeShapeMarkViewModels.SelectedItems.ToList();
            var lineDependentShapeMarks = this.GlobalStatus.TelrozoSelectionService.SelectedLineDependentShapeMarkViewModels.SelectedItems.ToList();
            var shapeMark = freeShapeMarks.Count + lineDependentShapeMarks.Count == 1 ? freeShapeMarks.Concat(lineDependentShapeMarks).First() : null;
            if (this.selectedShapeMark?.ItemViewModel != shapeMark)
            {
                this.selectedShapeMark?.Cleanup();
                this.selectedShapeMark = null;
                if (shapeMark != null)
                {
                    this.isFreeShapeMark = freeShapeMarks.Count == 1;
                    var parentViewModel = new TableShapeMarkControlViewModel(this.ShapeDataViewModel, shapeMark.TableItemShapeLineViewModel, true);
                    this.selectedShapeMark = new TableItemShapeMarkWrapperViewModel(parentViewModel, shapeMark);
                }

                this.OnPropertyChanged(() => this.SelectedShapeMark);
                this.OnPropertyChanged(() => this.IsShapeMarkSelected);
                this.OnPropertyChanged(() => this.UpdateShapeMarkInOtherSizesCommand);
                this.OnPropertyChanged(() => this.CopyAttributesToMirroredShapeMarkCommand);
            }

            this.OnTitleChanged();
        }

        /// <summary>
        /// Occurs on title change.
        /// </summary>
        public event EventHandler TitleChanged;
    }
}
