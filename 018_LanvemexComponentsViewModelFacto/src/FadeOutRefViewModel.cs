/*
 * Wraps a fade-out data object of one shape line for the UI. It forwards edits into
 * ChangeShapeLine transactions and exposes defaults that are resolved from the main line and the
 * shape-line default values. Setters write only to the data object, and notifications flow back
 * when it raises Changed, which OnFadeOutChanged turns into property notifications and an
 * ItemChanged republication. A sub line also listens to its main line's fade-out view model, so a
 * change there can move this line's defaults. Default-value changes arrive through the
 * OnDefaultValuesChanged override and are raised only while no explicit value hides them.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using System;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    ///     Represents the view model of a fade out ref.
    /// </summary>
    public class FadeOutRefViewModel : BaseNodeViewModel, IFadeOutRefViewModel
    {
        #region Fields

        /// <summary>
        /// Stores the ItemChanged subscribers; both the own-data and main-line handlers publish
        /// through it.
        /// </summary>
        private readonly Lanvemex.Components.Infrastructure.UiWeakEvent itemChangedUiWeakEvent = new Lanvemex.Components.Infrastructure.UiWeakEvent();

        #endregion

        #region Constructors

        public FadeOutRefViewModel(TableItemShapeLineViewModel parentViewModel, IDefaultShapeLineValuesViewModel defaultShapeLineValuesViewModel, [JetBrains.Annotations.NotNull] IFadeOutRef fadeOutRef)
            : base(parentViewModel, defaultShapeLineValuesViewModel)
        {
            this.FadeOutRef = fadeOutRef;
            // This subscription is the only way edits made by the setters become property
            // notifications; Cleanup removes it.
            this.FadeOutRef.Changed += this.OnFadeOutChanged;

            if (this.MainLine != null)
            {
                // The subscription is to the main line's fade-out view model rather than to the
                // line itself, so it receives FadeOutRefProperties arguments directly.
                this.MainLine.FadeOutViewModel.ItemChanged += this.OnFadeOutMainLineChanged;
            }
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        public IKnittingElementItemViewModel DefaultFillingKnittingElementViewModel
        {
            get
            {
                return this.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(this.DefaultFillingUnionKeyOrId);
            }
        }

        /// <inheritdoc />
        public Lanvemex.Components.Data.PatternData.UnionKeyOrId DefaultFillingUnionKeyOrId
        {
            get
            {
                // A sub line whose main line has filling K defaults to K. Otherwise the shape-line
                // fade-out default applies, even when this line has its own filling.
                if (this.ParentViewModel.IsSubLine && this.MainLine?.FadeOutViewModel.FillingUnionKeyOrId != null)
                {
                    return this.MainLine.FadeOutViewModel.FillingUnionKeyOrId.Value;
                }

                return this.DefaultShapeLineValuesViewModel.FadeOutFillingUnionKeyOrId;
            }
        }

        /// <inheritdoc />
        public UInt16 DefaultWidth
        {
            get
            {
                // An explicit width wins, so the value always equals Width when Width is set. For
                // example, a null Width with a main line whose own Width is 5 gives 5. If the main
                // line's Width is also null, its DefaultWidth continues the same chain, ending at
                // the shape-line FadeOutWidth.
                if (this.Width != null)
                {
                    return this.Width.Value;
                }

                // Unlike the filling default, this branch does not test IsSubLine, only whether a
                // main line exists.
                if (this.MainLine != null)
                {
                    return this.MainLine.FadeOutViewModel.DefaultWidth;
                }

                return this.DefaultShapeLineValuesViewModel.FadeOutWidth;
            }
        }

        /// <inheritdoc />
        public IFadeOutRef FadeOutRef { get; }

        /// <inheritdoc />
        public IKnittingElementItemViewModel FillingKnittingElementViewModel
        {
            get
            {
                // Null means no own filling; the effective element is available from
                // DefaultFillingKnittingElementViewModel.
                if (this.FillingUnionKeyOrId != null)
                {
                    return this.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(this.FillingUnionKeyOrId.Value);
                }

                return null;
            }
        }

        /// <inheritdoc />
        public Lanvemex.Components.Data.PatternData.UnionKeyOrId? FillingUnionKeyOrId
        {
            get
            {
                return this.FadeOutRef.FillingUnionKeyOrId;
            }

            set
            {
                // This setter and the ones that follow skip unchanged values and raise nothing
                // themselves. Their notifications come back through OnFadeOutChanged.
                if (this.FillingUnionKeyOrId != value)
                {
                    Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeLine, () => this.FadeOutRef.FillingUnionKeyOrId = value);
                }
            }
        }

        /// <inheritdoc />
        public Boolean IsNoFadeOutInJacquards
        {
            get
            {
                return this.FadeOutRef.IsNoFadeOutInJacquards;
            }

            set
            {
                if (this.IsNoFadeOutInJacquards != value)
                {
                    Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeLine, () => this.FadeOutRef.IsNoFadeOutInJacquards = value);
                }
            }
        }

        /// <inheritdoc />
        public Boolean IsNoOverwriteOfCaColor
        {
            get
            {
                return this.FadeOutRef.IsNoOverwriteOfCaColor;
            }

            set
            {
                if (this.IsNoOverwriteOfCaColor != value)
                {
                    Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeLine, () => this.FadeOutRef.IsNoOverwriteOfCaColor = value);
                }
            }
        }

        /// <inheritdoc />
        public Int16 KnittingElementOffsetX
        {
            get
            {
                return this.FadeOutRef.KnittingElementOffsetX;
            }

            set
            {
                if (this.KnittingElementOffsetX != value)
                {
                    Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeLine, () => this.FadeOutRef.KnittingElementOffsetX = value);
                }
            }
        }

        /// <inheritdoc />
        public Boolean UseKnittingElementColor
        {
            get
            {
                return this.FadeOutRef.UseKnittingElementColor;
            }

            set
            {
                if (this.UseKnittingElementColor != value)
                {
                    Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeLine, () => this.FadeOutRef.UseKnittingElementColor = value);
                }
            }
        }

        /// <inheritdoc />
        public UInt16? Width
        {
            get
            {
                return this.FadeOutRef.Width;
            }

            set
            {
                if (this.Width != value)
                {
                    Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeLine, () => this.FadeOutRef.Width = value);
                }
            }
        }

        #endregion

        #region Events

        /// <inheritdoc />
        public event EventHandler<EventArgs<FadeOutRefProperties>> ItemChanged
        {
            add
            {
                this.itemChangedUiWeakEvent.Add(value);
            }

            remove
            {
                this.itemChangedUiWeakEvent.Remove(value);
            }
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        public override void Cleanup()
        {
            this.FadeOutRef.Changed -= this.OnFadeOutChanged;

            // The null test also covers a main line whose FadeOutViewModel is null, a case the
            // constructor does not check.
            if (this.MainLine?.FadeOutViewModel != null)
            {
                this.MainLine.FadeOutViewModel.ItemChanged -= this.OnFadeOutMainLineChanged;
            }

            base.Cleanup();
        }

        /// <inheritdoc />
        protected override void OnDefaultValuesChanged(Object sender, EventArgs<DefaultShapeLineValuesProperties> e)
        {
            // Only the two default values that feed DefaultWidth and DefaultFillingUnionKeyOrId
            // are handled; every other default change is ignored here.
            switch (e.Argument)
            {
                case DefaultShapeLineValuesProperties.FadeOutWidth:
                    // The helper looks at the Width of this line and of its main line, so a new
                    // shape-line width is announced only when neither of them sets one.
                    if (this.ShouldPropertyChangedByDefaultChanged(d => d.Width, () => this.OnPropertyChanged(() => this.DefaultWidth)))
                    {
                        this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<FadeOutRefProperties>(FadeOutRefProperties.Width));
                    }

                    break;
                case DefaultShapeLineValuesProperties.FadeOutFillingUnionKeyOrId:
                    // The second action also refreshes the default element view model, which
                    // depends on the default key.
                    if (this.ShouldPropertyChangedByDefaultChanged(
                        d => d.FillingUnionKeyOrId,
                        () => this.OnPropertyChanged(() => this.DefaultFillingUnionKeyOrId),
                        () => this.OnPropertyChanged(() => this.DefaultFillingKnittingElementViewModel)))
                    {
                        this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<FadeOutRefProperties>(FadeOutRefProperties.FillingUnionKeyOrId));
                    }

                    break;
            }
        }

        private void OnFadeOutChanged([JetBrains.Annotations.NotNull] Object sender, [JetBrains.Annotations.NotNull] EventArgs<FadeOutRefProperties> e)
        {
            switch (e.Argument)
            {
                // DefaultWidth returns Width when Width is set, so both are raised together.
                case FadeOutRefProperties.Width:
                    this.OnPropertyChanged(() => this.Width);
                    this.OnPropertyChanged(() => this.DefaultWidth);
                    break;
                // All four filling-related properties are raised, although
                // DefaultFillingUnionKeyOrId itself does not read this value.
                case FadeOutRefProperties.FillingUnionKeyOrId:
                    this.OnPropertyChanged(() => this.FillingUnionKeyOrId);
                    this.OnPropertyChanged(() => this.FillingKnittingElementViewModel);
                    this.OnPropertyChanged(() => this.DefaultFillingUnionKeyOrId);
                    this.OnPropertyChanged(() => this.DefaultFillingKnittingElementViewModel);
                    break;
                case FadeOutRefProperties.KnittingElementOffsetX:
                    this.OnPropertyChanged(() => this.KnittingElementOffsetX);
                    break;
                case FadeOutRefProperties.UseKnittingElementColor:
                    this.OnPropertyChanged(() => this.UseKnittingElementColor);
                    break;
                case FadeOutRefProperties.IsNoFadeOutInJacquards:
                    this.OnPropertyChanged(() => this.IsNoFadeOutInJacquards);
                    break;
                case FadeOutRefProperties.IsNoOverwriteOfCaColor:
                    this.OnPropertyChanged(() => this.IsNoOverwriteOfCaColor);
                    break;
            }

            // The original arguments are republished for every change, including arguments that
            // match no case above.
            this.itemChangedUiWeakEvent.FireEvent(this, e);
        }

        private void OnFadeOutMainLineChanged([JetBrains.Annotations.NotNull] Object sender, [JetBrains.Annotations.NotNull] EventArgs<FadeOutRefProperties> e)
        {
            switch (e.Argument)
            {
                case FadeOutRefProperties.Width:
                    // The main line's event arguments are passed on unchanged when the base
                    // helper, given this line's own Width, returns true.
                    if (this.ShouldPropertyChangedByMainLineChanged(this.Width, () => this.OnPropertyChanged(() => this.DefaultWidth)))
                    {
                        this.itemChangedUiWeakEvent.FireEvent(this, e);
                    }

                    break;
                case FadeOutRefProperties.FillingUnionKeyOrId:
                    // The same check is applied to the filling, with the default element view
                    // model refreshed as a second notification.
                    if (this.ShouldPropertyChangedByMainLineChanged(this.FillingUnionKeyOrId, () => this.OnPropertyChanged(() => this.DefaultFillingUnionKeyOrId), () => this.OnPropertyChanged(() => this.DefaultFillingKnittingElementViewModel)))
                    {
                        this.itemChangedUiWeakEvent.FireEvent(this, e);
                    }

                    break;
            }
        }

        /// <summary>
        /// The getter is applied first to this view model and then to the main line's fade-out view
        /// model. The result is true, after both actions run, when this line's value is null and
        /// either there is no usable main line or the main line's value is null too. For example,
        /// an own Width of 3 gives false. A null own Width on a sub line whose main line Width is 4
        /// also gives false. A null own Width on a main line gives true.
        /// </summary>
        private Boolean ShouldPropertyChangedByDefaultChanged<TValueType>(Func<IFadeOutRefViewModel, TValueType?> getValueFunction, Action propertyChanged, Action property2Changed = null)
            where TValueType : struct
        {
            if (getValueFunction(this) == null)
            {
                if (this.ParentViewModel.IsSubLine && this.MainLine != null)
                {
                    if (getValueFunction(this.MainLine.FadeOutViewModel) == null)
                    {
                        propertyChanged.Invoke();
                        property2Changed?.Invoke();
                        return true;
                    }
                }
                else
                {
                    propertyChanged.Invoke();
                    property2Changed?.Invoke();
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
