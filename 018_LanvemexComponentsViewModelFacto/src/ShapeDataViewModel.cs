using System;
using Lanvemex.Components.Data;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents a <see cref="IRepository"/> of <see cref="IShapeSizeItemViewModel"/> objects.
    /// </summary>
    public class ShapeDataViewModel : TablePresenterViewModel, IShapeDataViewModel
    {
        /// <summary>
        /// The pattern element container view model.
        /// </summary>
        private readonly PatternElementContainerViewModel patternElementViewModel;

        /// <summary>
        /// The shape data.
        /// </summary>
        private readonly Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData;

        /// <summary>
        /// The color view model.
        /// </summary>
        private readonly IColorViewModel tableColorViewModel;

        /// <summary>
        /// The yarn to color assignment view model.
        /// </summary>
        private readonly IYarnToColorAssignmentViewModel tableYarnToColorAssignmentViewModel;

        /// <summary>
        /// The shape meta data view model.
        /// </summary>
        private ShapeMetaDataViewModel shapeMetaDataViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeDataViewModel"/> class.
        /// </summary>
        /// <param name="shapeData">The shape data.</param>
        public ShapeDataViewModel(Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData)
            : this(null, shapeData)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeDataViewModel"/> class.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <param name="shapeData">The shape data.</param>
        public ShapeDataViewModel(PatternDataViewModel parentViewModel, Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData)
            : base(shapeData, TableDataPresenterType.ShapeData, true)
        {
            this.shapeData = shapeData;
            ParentViewModel = parentViewModel;

            // Without grading data no grading view model is built, so GradingDataViewModel stays
            // null and callers must check it.
            if (this.shapeData.Grading != null)
            {
                GradingDataViewModel = new GradingDataViewModel(this, this.shapeData.Grading);
            }

            patternElementViewModel = new PatternElementContainerViewModel(shapeData);

            // These table view models are always built, even when a parent exists. The getters
            // below prefer the parent's instances, so these serve only a shape with no parent.
            tableYarnToColorAssignmentViewModel = ViewModel.Factory.GetYarnToColorAssignmentViewModel(
                shapeData.Tables.TableOf<ITableYarnToColorAssignment>(TableKind.YarnToColorAssignment),
                shapeData.Tables);

            tableColorViewModel = ViewModel.Factory.GetColorViewModel(shapeData.Tables.TableOf<ITableColor>(TableKind.Color));
            IPlatingColorViewModel platingColorViewModel = ViewModel.Factory.GetPlatingColorViewModel(shapeData.Tables.TableOf<ITablePlatingColor>(TableKind.PlatingColor));
            // Plating colours are attached to the colour view model; the plating view model has no
            // field of its own here.
            tableColorViewModel.AddAdditionalInfomations(platingColorViewModel);

            InternalItems = new Lanvemex.Components.UI.AsyncObservableCollection<IShapeSizeItemViewModel>();
            Items = new System.Collections.ObjectModel.ReadOnlyObservableCollection<IShapeSizeItemViewModel>(InternalItems);

            // Subscribing before the existing sizes are replayed means no size added in between is
            // missed. A size added in that gap could appear twice, because a notification and the
            // loop below would both add it.
            this.shapeData.ShapeSizesCollectionChanged += OnShapeSizeCollectionChanged;

            foreach (IShapeSize shapeSize in this.shapeData.ShapeSizes)
            {
                // Replaying each existing size as an Added event builds the initial items through
                // the same path as later additions.
                OnShapeSizeCollectionChanged(null, new EventArgs<ShapeSizesChangeType, IShapeSize>(ShapeSizesChangeType.Added, shapeSize));
            }

            // Determines whether the current shape is the top level data presenter.
            if (DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter == this.shapeData)
            {
                ((KnittingElementViewModel)KnittingElementViewModel).UseKnittingElementPresenter(this.shapeData);
            }
        }

        /// <summary>
        /// Gets the GradingDataViewModel.
        /// </summary>
        public IGradingDataViewModel GradingDataViewModel { get; }

        /// <summary>
        /// Gets the internal collection of shape sizes.
        /// </summary>
        public Lanvemex.Components.UI.AsyncObservableCollection<IShapeSizeItemViewModel> InternalItems { get; }

        /// <summary>
        /// Gets a read-only collection of shape sizes.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyObservableCollection<IShapeSizeItemViewModel> Items { get; }

        /// <summary>
        /// Gets the KnittingElementViewModel.
        /// </summary>
        public IKnittingElementViewModel KnittingElementViewModel
        {
            get
            {
                // A new lookup is made on every access; the instance comes from the factory and is
                // not owned by this class.
                return ViewModel.Factory.GetKnittingElementViewModel();
            }
        }

        /// <summary>
        /// Gets the ParentViewModel.
        /// </summary>
        public PatternDataViewModel ParentViewModel { get; }

        /// <summary>
        /// Gets the PatternElementViewModel.
        /// </summary>
        public IPatternElementContainerViewModel PatternElementViewModel
        {
            get
            {
                // A shape nested in a pattern shares its parent's view models, so shared
                // selections and tables stay in step.
                if (ParentViewModel != null)
                {
                    return ParentViewModel.PatternElementViewModel;
                }

                return patternElementViewModel;
            }
        }

        /// <summary>
        /// Gets the shape data.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.Shape.IShapeData ShapeData
        {
            get
            {
                return shapeData;
            }
        }

        /// <summary>
        /// Gets teh ShapeMetaDataViewModel.
        /// </summary>
        public IShapeMetaDataViewModel ShapeMetaDataViewModel
        {
            get
            {
                if (shapeMetaDataViewModel == null)
                {
                    shapeMetaDataViewModel = new ShapeMetaDataViewModel(this, shapeData.MetaData);
                }

                return shapeMetaDataViewModel;
            }
        }

        /// <summary>
        /// Gets the table color view model.
        /// </summary>
        public IColorViewModel TableColorViewModel
        {
            get
            {
                if (ParentViewModel != null)
                {
                    return ParentViewModel.TableColorViewModel;
                }

                return tableColorViewModel;
            }
        }

        /// <summary>
        /// Gets the TableStitchLengthViewModel.
        /// </summary>
        public new ITableStitchLengthViewModel TableStitchLengthViewModel
        {
            get
            {
                if (ParentViewModel != null)
                {
                    return ParentViewModel.TableStitchLengthViewModel;
                }

                return base.TableStitchLengthViewModel;
            }
        }

        /// <summary>
        /// Gets the table yarn to color assignment view model.
        /// </summary>
        public IYarnToColorAssignmentViewModel TableYarnToColorAssignmentViewModel
        {
            get
            {
                if (ParentViewModel != null)
                {
                    return ParentViewModel.TableYarnToColorAssignmentViewModel;
                }

                return tableYarnToColorAssignmentViewModel;
            }
        }

        /// <summary>
        /// Calls cleanup for the internal collection.
        /// </summary>
        public override void Cleanup()
        {
            shapeData.ShapeSizesCollectionChanged -= OnShapeSizeCollectionChanged;

            // Only items of the concrete ShapeSizeItemViewModel type are cleaned up; other
            // implementations are skipped.
            InternalItems.ForEach((itm) =>
            {
                (itm as ShapeSizeItemViewModel)?.Cleanup();
            });

            // The collection is cleared on the UI thread after the items are cleaned up, because
            // bound views observe it there.
            Factory.ClearSyncToUiThread(InternalItems);
            patternElementViewModel?.Cleanup();
            ((YarnToColorAssignmentViewModel)tableYarnToColorAssignmentViewModel)?.Cleanup();
            ((ColorViewModel)tableColorViewModel)?.Cleanup();
            ((GradingDataViewModel)GradingDataViewModel)?.Cleanup();
            shapeMetaDataViewModel?.Cleanup();
            // The base cleanup runs last, after the subscriptions and children created by this
            // class are released.
            base.Cleanup();
        }

        /// <summary>
        /// Gets the single shape view model from the single shape collection.
        /// </summary>
        /// <param name="singleShape">The single shape.</param>
        /// <returns>The ISingleShapeViewModel.</returns>
        public ISingleShapeViewModel GetSingleShapeViewModel(ISingleShape singleShape)
        {
            ISingleShapeViewModel result = null;

            foreach (IShapeSizeItemViewModel itm in Items)
            {
                // The first size that holds the shape wins; the result is null if no size holds
                // it.
                result = itm.SingleShapeCollection.FirstOrDefault(m => m.SingleShape == singleShape);

                if (result != null)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the single shape view model from the single shape collection.
        /// </summary>
        /// <param name="tableItemShapeLineViewModel">The table item shape line view model.</param>
        /// <returns>The ISingleShapeViewModel.</returns>
        public ISingleShapeViewModel GetSingleShapeViewModel(ITableItemShapeLineViewModel tableItemShapeLineViewModel)
        {
            ISingleShapeViewModel result = null;

            foreach (IShapeSizeItemViewModel shapeSizeItemViewModel in Items)
            {
                // Only concrete SingleShapeViewModel items are searched, because the shape line
                // table is read from that type.
                foreach (SingleShapeViewModel singleShapeViewModel in shapeSizeItemViewModel.SingleShapeCollection.OfType<SingleShapeViewModel>())
                {
                    if (singleShapeViewModel.TableShapeLineViewModel.Items.Contains(tableItemShapeLineViewModel))
                    {
                        result = singleShapeViewModel;
                        break;
                    }
                }

                // The inner break leaves only the inner loop, so this check stops the outer search
                // too.
                if (result != null)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Called after a language change has occurred. Can be used to refresh e.g. localized properties.
        /// </summary>
        public override void OnLanguageChanged()
        {
            patternElementViewModel?.OnLanguageChanged();
            ((YarnToColorAssignmentViewModel)tableYarnToColorAssignmentViewModel)?.OnLanguageChanged();
            ((ColorViewModel)tableColorViewModel)?.OnLanguageChanged();
            ((GradingDataViewModel)GradingDataViewModel)?.OnLanguageChanged();
            shapeMetaDataViewModel?.OnLanguageChanged();
            base.OnLanguageChanged();
        }

        /// <summary>
        /// Sets the base information for copy behavior.
        /// </summary>
        protected override void SetBaseInformation()
        {
            // Intentionally empty.
        }

        /// <summary>
        /// Called when shape size collection is changed.
        /// </summary>
        /// <param name="sender">The sender instance.</param>
        /// <param name="e">Event argumens with changed type and argument.</param>
        private void OnShapeSizeCollectionChanged(object sender, EventArgs<ShapeSizesChangeType, IShapeSize> e)
        {
            switch (e.FirstArgument)
            {
                case ShapeSizesChangeType.Added:
                    Factory.AddSyncToUiThread(InternalItems, new ShapeSizeItemViewModel(this, e.SecondArgument));
                    break;

                case ShapeSizesChangeType.Removed:
                    // If no matching item is found, null is passed on to the removal helper.
                    IShapeSizeItemViewModel viewModel = InternalItems.FirstOrDefault(itm => itm.ShapeSize == e.SecondArgument);
                    Factory.RemoveSyncToUiThread(InternalItems, viewModel);
                    break;
            }
        }

        /// <summary>
        /// The shape data's tables of view settings: its layout.
        /// </summary>
        public ShapeDataTables Table { get; } = new ShapeDataTables();

        /// <summary>
        /// The chain of shape data view models this one is linked in: no other is linked, so itself.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IShapeDataViewModel> ShapeDataViewModels => new IShapeDataViewModel[] { this };
    }
}
