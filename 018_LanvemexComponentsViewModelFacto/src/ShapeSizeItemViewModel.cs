/*
 * Wraps one shape size data object as a bindable table row. Setters write to the data object
 * inside a transaction, and the data object's Changed events come back as property-change
 * notifications that are passed on to ItemChanged subscribers through a weak event. The
 * constructor builds one child view model per single shape. It keeps that child list in step with
 * the data object's add and remove notifications, and it listens to the parent's grading view
 * model so that IsCurrent is re-announced when the selected size changes. Cleanup undoes each
 * subscription made in the constructor and cleans up the children, so it must be called when the
 * row is discarded.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Grading;
    using Lanvemex.Components.Data.PatternData.PrintData;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;
    using Lanvemex.ExtensionMethods;

    /// <inheritdoc
    /// cref="TablePresenterViewModel{IShapeSizeItemViewModel, IShapeSize}"
    /// /><cs cref="IShapeSizeItemViewModel"/>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class ShapeSizeItemViewModel : TablePresenterViewModel, IShapeSizeItemViewModel
    {
        #region Fields

        /// <summary>
        /// The changed event.
        /// <sc=CC8DFA86-D3CE-47D9-A2E2-C40F2B51786B>Unused but necessary because of keeping the
        /// delegate <seealso cref="UiWeakEvent.FireEvent(object[])"/> of <see cref="UiWeakEvent"/>
        /// alive.</sc>
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeSizeItemViewModel"/> class.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <param name="shapeSize">The data.</param>
        public ShapeSizeItemViewModel(
            ShapeDataViewModel parentViewModel,
            IShapeSize shapeSize)
            : base(shapeSize, TableDataPresenterType.ShapeSize, true)
        {
            this.ParentViewModel = parentViewModel;
            this.ShapeSize = shapeSize;

            // The grading view model may be null. In that case no subscription is made, and
            // IsCurrent is never re-announced for this item. Cleanup repeats the same null check
            // before unsubscribing.
            if (this.ParentViewModel.GradingDataViewModel != null)
            {
                this.ParentViewModel.GradingDataViewModel.ItemChanged += this.OnGradingDataChanged;
            }

            // The collection must exist before InitSingleShapes fills it and before the read-only
            // wrapper is built over it.
            this.SingleShapeItems = new AsyncObservableCollection<ISingleShapeViewModel>();

            this.InitSingleShapes();

            // ReadOnlyObservableCollection wraps SingleShapeItems rather than copying it, so later
            // additions and removals made by the collection handler show through to bindings.
            this.SingleShapeCollection = new ReadOnlyObservableCollection<ISingleShapeViewModel>(
                this.SingleShapeItems);

            // These two subscriptions are made only after the initial fill, and Cleanup removes
            // them again. Until then, the data object holds a reference to this view model.
            this.ShapeSize.Changed += this.OnShapeSizeChanged;
            this.ShapeSize.SingleShapesCollectionChanged += this.OnSingleShapeCollectionChanged;
        }

        #endregion Constructors

        #region Events

        /// <inheritdoc cref="IShapeSizeItemViewModel.ItemChanged"/>
        public event EventHandler<EventArgs<ShapeSizeProperties>> ItemChanged
        {
            // UiWeakEvent is kept alive by <sc=CC8DFA86-D3CE-47D9-A2E2-C40F2B51786B>
            add { this.itemChangedUiWeakEvent.Add(value); }
            remove { this.itemChangedUiWeakEvent.Remove(value); }
        }

        #endregion Events

        #region Properties

        /// <summary>
        /// Property used in debugger display to trace construction.
        /// </summary>
        /// <value>The debugger display.</value>
        public string DebuggerDisplay
        {
            get
            {
                return string.Format(
                    "{0} {1} : {2} \t {3} : {4}",
                    typeof(ShapeSizeItemViewModel).Name,
                    nameof(this.Name),
                    this.Name,
                    nameof(this.Index),
                    this.Index);
            }
        }

        /// <inheritdoc cref="IShapeSizeItemViewModel.Description"/>
        public string Description
        {
            get { return this.ShapeSize.Description; }
            set
            {
                // An equal value is skipped, so no transaction is opened and no Changed event is
                // triggered for an unchanged description.
                if (this.Description != value)
                {
                    // The new value is stored inside a ModifyShapeSizeProperty transaction. The UI
                    // notification does not come from this setter; it arrives through
                    // ShapeSize.Changed and OnShapeSizeChanged.
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.ModifyShapeSizeProperty,
                        () => this.ShapeSize.Description = value);
                }
            }
        }

        /// <inheritdoc cref="IShapeSizeItemViewModel.Id"/>
        public Guid Id
        {
            get
            {
                return this.ShapeSize.Id;
            }

            set
            {
                if (this.Id != value)
                {
                    // The same pattern as Description applies: skip equal values, then write
                    // through the transaction helper, with notification following from the data
                    // object's Changed event.
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.ModifyShapeSizeProperty,
                        () => this.ShapeSize.Id = value);
                }
            }
        }

        /// <inheritdoc cref="IShapeSizeItemViewModel.Index"/>
        public int Index
        {
            get
            {
                return this.ShapeSize.Index;
            }

            set
            {
                if (this.Index != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.ModifyShapeSizeProperty,
                        () => this.ShapeSize.Index = value);
                }
            }
        }

        /// <inheritdoc cref="IShapeSizeItemViewModel.IsBase"/>
        public bool IsNew { get; set; }

        public bool IsBase
        {
            get
            {
                return this.ShapeSize.IsBase;
            }

            set
            {
                if (this.IsBase != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.ModifyShapeSizeProperty,
                        () => this.ShapeSize.IsBase = value);
                }
            }
        }

        /// <inheritdoc cref="IShapeSizeItemViewModel.IsCurrent"/>
        public bool IsCurrent
        {
            get
            {
                // A null-conditional result compared with this is false, so the item is never
                // current when the parent has no grading view model.
                return this.ShapeDataViewModel.GradingDataViewModel?.SelectedShapeSizeViewModel == this;
            }
        }

        /// <inheritdoc cref="IShapeSizeItemViewModel.NameValidation"/>
        public IValidation NameValidation
        {
            get
            {
                // A new validation object is built on every read, so the list of denied names
                // always reflects the parent's items at that moment.
                var validation = DependencyInjectionFactory.GetInstance<IValidation>();
                validation.CreateAndAddRule<IDenyEmptyValueRule>();
                var bannedStringRule = validation.CreateRule<IBannedStringRule>();
                bannedStringRule.BannedChars = @"+-*/%&()[]={}!(""§$`´@<>|;,:._#'~^°";
                validation.AddRule(bannedStringRule);
                var denyValuesRule = validation.CreateRule<IDenyValuesRule>();
                // For example, if the siblings are named S, M and L and this item is M, the denied
                // list becomes S and L. The item's own current name stays valid, while a sibling's
                // name is rejected.
                var deniedSizes = this.ParentViewModel.Items.Select(size => size.Name).ToList();
                // List.Remove drops only the first match. If another item already shares this
                // name, that name stays in the denied list.
                deniedSizes.Remove(this.Name);
                denyValuesRule.DeniedValues = deniedSizes;
                validation.AddRule(denyValuesRule);
                return validation;
            }
        }

        /// <inheritdoc cref="IShapeSizeItemViewModel.Name"/>
        public string Name
        {
            get { return this.ShapeSize.Name; }
            set
            {
                if (this.Name != value)
                {
                    // Name changes use their own transaction id, TMG_ShapeSize_NameChanged. The
                    // other shape size properties use ModifyShapeSizeProperty.
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.TMG_ShapeSize_NameChanged,
                        () => this.ShapeSize.Name = value);
                }
            }
        }

        /// <summary>
        /// Gets the parent view model.
        /// </summary>
        public ShapeDataViewModel ParentViewModel { get; }

        /// <inheritdoc cref="IShapeSizeItemViewModel.PrintLayouts"/>
        public IEnumerable<IShapeSizeLayout> PrintLayouts => this.ShapeSize.PrintLayouts;

        /// <inheritdoc cref="IShapeSizeItemViewModel.ShapeDataViewModel"/>
        public IShapeDataViewModel ShapeDataViewModel => this.ParentViewModel;

        /// <summary>
        /// Gets the shape size.
        /// </summary>
        public IShapeSize ShapeSize { get; }

        /// <inheritdoc cref="IShapeSizeItemViewModel.SingleShapeCollection"/>
        public ReadOnlyObservableCollection<ISingleShapeViewModel> SingleShapeCollection { get; }

        /// <inheritdoc cref="IShapeSizeItemViewModel.YarnConsumption"/>
        public IYarnConsumption YarnConsumption => this.ShapeSize.YarnConsumption;

        /// <summary>
        /// Gets the single shapes.
        /// </summary>
        internal IEnumerable<SingleShapeViewModel> MySingleShapes
            => this.SingleShapeItems.OfType<SingleShapeViewModel>();

        /// <summary>
        /// Gets the single shape view models.
        /// </summary>
        internal AsyncObservableCollection<ISingleShapeViewModel> SingleShapeItems { get; }

        #endregion Properties

        #region Methods

        /// <inheritdoc cref="IShapeSizeItemViewModel.Cleanup"/>
        public override void Cleanup()
        {
            if (this.ParentViewModel.GradingDataViewModel != null)
            {
                this.ParentViewModel.GradingDataViewModel.ItemChanged -= this.OnGradingDataChanged;
            }

            // The children are cleaned up before the collection is cleared. MySingleShapes
            // enumerates SingleShapeItems, so clearing first would leave no children to clean.
            // Only items of type SingleShapeViewModel are reached.
            this.MySingleShapes.ForEach(itm => itm.Cleanup());
            Factory.ClearSyncToUiThread(this.SingleShapeItems);

            this.ShapeSize.Changed -= this.OnShapeSizeChanged;
            this.ShapeSize.SingleShapesCollectionChanged -= this.OnSingleShapeCollectionChanged;

            // The base cleanup runs last, after this class has detached from the grading view
            // model, the children and the data object.
            base.Cleanup();
        }

        /// <inheritdoc cref="RepositoryBase.OnLanguageChanged" />
        public override void OnLanguageChanged()
        {
            // The language change is forwarded to each child view model before the base class
            // handles it.
            this.MySingleShapes.ForEach(itm => itm.OnLanguageChanged());

            base.OnLanguageChanged();
        }

        /// <inheritdoc cref="object.ToString()"/>
        public override string ToString()
        {
            return this.DebuggerDisplay;
        }

        /// <inheritdoc cref="RepositoryBase.SetBaseInformation" />
        protected override void SetBaseInformation()
        {
            return;
        }

        /// <summary>
        /// Inits the single shapes.
        /// </summary>
        private void InitSingleShapes()
        {
            // One child view model is created per single shape already on the data object, in the
            // data object's order. Items are added directly here because the wrapper and the event
            // subscriptions do not exist yet.
            foreach (var singleShape in this.ShapeSize.SingleShapes)
            {
                this.SingleShapeItems.Add(new SingleShapeViewModel(this, singleShape));
            }
        }

        private void OnGradingDataChanged(object sender, EventArgs<GradingDataProperties> e)
        {
            var prop = e.Argument;

            switch (prop)
            {
                case GradingDataProperties.SelectedShapeSizeId:
                    // IsCurrent is computed rather than stored, so announcing it makes bindings
                    // re-read the selection comparison. Other grading properties are ignored.
                    this.OnPropertyChanged(() => this.IsCurrent);
                    break;
                default:
                    break;
            }
        }

        private void OnShapeSizeChanged(object sender, EventArgs<ShapeSizeProperties> e)
        {
            switch (e.Argument)
            {
                case ShapeSizeProperties.Name:
                    this.OnPropertyChanged(() => this.Name);
                    // NameValidation is re-announced as well, because its denied list excludes
                    // this item's current name and so depends on it.
                    this.OnPropertyChanged(() => this.NameValidation);
                    break;
                case ShapeSizeProperties.IsBase:
                    this.OnPropertyChanged(() => this.IsBase);
                    break;
                case ShapeSizeProperties.Description:
                    this.OnPropertyChanged(() => this.Description);
                    break;
                case ShapeSizeProperties.Id:
                    this.OnPropertyChanged(() => this.Id);
                    break;
                case ShapeSizeProperties.Index:
                    this.OnPropertyChanged(() => this.Index);
                    break;
                case ShapeSizeProperties.PrintLayouts:
                    this.OnPropertyChanged(() => this.PrintLayouts);
                    break;
                default:
                    break;
            }

            // The event is fired for every argument, including ones that have no case above. The
            // original event args are passed on, with this view model as the sender.
            this.itemChangedUiWeakEvent.FireEvent(this, e);
        }

        private void OnSingleShapeCollectionChanged(
            object sender,
            EventArgs<ShapeSizeSingleShapesChangeType, ISingleShape> e)
        {
            switch (e.FirstArgument)
            {
                case ShapeSizeSingleShapesChangeType.Added:
                    // A child is added only if none already wraps this single shape, so a repeated
                    // Added notification does not create a duplicate row.
                    if (this.MySingleShapes.All(itm => itm.SingleShape != e.SecondArgument))
                    {
                        // The new child goes through Factory.AddSyncToUiThread rather than a
                        // direct Add on the collection.
                        Factory.AddSyncToUiThread(this.SingleShapeItems,
                            new SingleShapeViewModel(this, e.SecondArgument));
                    }

                    break;
                case ShapeSizeSingleShapesChangeType.Removed:
                    var removedSingleShape = e.SecondArgument;
                    var singleShapeViewModel = this.MySingleShapes
                        .FirstOrDefault(itm => itm.SingleShape == removedSingleShape);

                    // A removal for a shape with no matching child is ignored. Otherwise the child
                    // is cleaned up before it leaves the collection, so it detaches from its
                    // single shape.
                    if (singleShapeViewModel != null)
                    {
                        singleShapeViewModel.Cleanup();
                        Factory.RemoveSyncToUiThread(this.SingleShapeItems, singleShapeViewModel);
                    }

                    break;
                default:
                    break;
            }
        }

        #endregion Methods
    }
}
