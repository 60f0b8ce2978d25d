/*
 * Exposes the bind-off filling knitting element of one shape line to the UI, storing it on the
 * parent line's data item. A sub line takes its main line's bind-off filling as the default; other
 * lines take the shape-line default. Changes arrive from the parent line, the main line and the
 * default values, and each handler raises property notifications before republishing through
 * ItemChanged. Call Cleanup to detach the handlers that the constructor attaches.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using System;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    ///     Represents the view model of a bind off ref.
    /// </summary>
    public class BindOffRefViewModel : BaseNodeViewModel, IBindOffRefViewModel
    {
        #region Fields

        /// <summary>
        /// Holds the ItemChanged subscribers; every notification this class publishes goes through
        /// its FireEvent.
        /// </summary>
        private readonly Lanvemex.Components.Infrastructure.UiWeakEvent itemChangedUiWeakEvent = new Lanvemex.Components.Infrastructure.UiWeakEvent();

        #endregion

        #region Constructors

        public BindOffRefViewModel(TableItemShapeLineViewModel parentViewModel, IDefaultShapeLineValuesViewModel defaultShapeLineValuesViewModel)
            : base(parentViewModel, defaultShapeLineValuesViewModel)
        {
            // Edits of the parent's BindOffKnittingElement, including those made through the
            // FillingUnionKeyOrId setter, reach this class only through this subscription.
            this.ParentViewModel.ItemChanged += this.OnParentViewModelChanged;

            // A line without a main line has nothing to inherit, so only lines that have one
            // listen to it.
            if (this.MainLine != null)
            {
                this.MainLine.ItemChanged += this.OnMainLineChanged;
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
                // For a sub line whose main line holds key K, this returns K. A main line, a sub
                // line whose main line holds null, or a sub line without a main line (through the
                // null-conditional) falls back to the shape-line default.
                if (this.ParentViewModel.IsSubLine && this.MainLine?.BindOffViewModel.FillingUnionKeyOrId != null)
                {
                    return this.MainLine.BindOffViewModel.FillingUnionKeyOrId.Value;
                }

                return this.DefaultShapeLineValuesViewModel.BindOffKnittingElement;
            }
        }

        /// <inheritdoc />
        public IKnittingElementItemViewModel FillingKnittingElementViewModel
        {
            get
            {
                // Returns null when the line has no filling of its own and never substitutes the
                // default, which DefaultFillingKnittingElementViewModel exposes separately.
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
                // The value is read from and written to the parent's data item. A change arrives
                // as the parent's BindOffKnittingElement notification, not as an event of this class.
                return this.ParentViewModel.DataItem.BindOffKnittingElement;
            }

            set
            {
                // Assigning the current value opens no transaction. The property notification
                // comes from OnParentViewModelChanged, not from this setter.
                if (this.FillingUnionKeyOrId != value)
                {
                    Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeLine, () => this.ParentViewModel.DataItem.BindOffKnittingElement = value);
                }
            }
        }

        #endregion

        #region Events

        /// <inheritdoc />
        public event EventHandler<EventArgs<BindOffRefProperties>> ItemChanged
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
            // MainLine is read again here, so the handler is removed from whatever MainLine
            // returns at cleanup time.
            this.ParentViewModel.ItemChanged -= this.OnParentViewModelChanged;

            if (this.MainLine != null)
            {
                this.MainLine.ItemChanged -= this.OnMainLineChanged;
            }

            base.Cleanup();
        }

        /// <inheritdoc />
        protected override void OnDefaultValuesChanged(Object sender, EventArgs<DefaultShapeLineValuesProperties> e)
        {
            switch (e.Argument)
            {
                case DefaultShapeLineValuesProperties.BindOffKnittingElement:
                    // Notifications are raised only when no explicit value on this line or its
                    // main line hides the default. The FillingUnionKeyOrId notification runs
                    // inside the helper, before the other notifications.
                    if (this.ShouldPropertyChangedByDefaultChanged(d => d.BindOffViewModel.FillingUnionKeyOrId, () => this.OnPropertyChanged(() => this.FillingUnionKeyOrId)))
                    {
                        this.OnPropertyChanged(() => this.FillingKnittingElementViewModel);
                        this.OnPropertyChanged(() => this.DefaultFillingKnittingElementViewModel);
                        this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<BindOffRefProperties>(BindOffRefProperties.FillingUnionKeyOrId));
                    }

                    break;
            }
        }

        private void OnMainLineChanged([JetBrains.Annotations.NotNull] Object sender, [JetBrains.Annotations.NotNull] EventArgs<TableItemShapeLineViewModelProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemShapeLineViewModelProperties.BindOffKnittingElement:
                    // The element notifications and ItemChanged follow only when the base helper
                    // returns true for this line's own filling.
                    if (this.ShouldPropertyChangedByMainLineChanged(this.FillingUnionKeyOrId, () => this.OnPropertyChanged(() => this.DefaultFillingUnionKeyOrId)))
                    {
                        this.OnPropertyChanged(() => this.FillingKnittingElementViewModel);
                        this.OnPropertyChanged(() => this.DefaultFillingKnittingElementViewModel);
                        this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<BindOffRefProperties>(BindOffRefProperties.FillingUnionKeyOrId));
                    }

                    break;
            }
        }

        private void OnParentViewModelChanged(Object sender, EventArgs<TableItemShapeLineViewModelProperties> e)
        {
            switch (e.Argument)
            {
                case TableItemShapeLineViewModelProperties.BindOffKnittingElement:
                    // The default-derived properties are left alone here, because
                    // DefaultFillingUnionKeyOrId does not read this line's own value.
                    this.OnPropertyChanged(() => this.FillingUnionKeyOrId);
                    this.OnPropertyChanged(() => this.FillingKnittingElementViewModel);
                    this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<BindOffRefProperties>(BindOffRefProperties.FillingUnionKeyOrId));
                    break;
            }
        }

        /// <summary>
        /// Returns true, after invoking propertyChanged, only when the parent line's value is null
        /// and a main line cannot hide the default. Traced: if the parent value is set, the result
        /// is false. If the parent is null and it is a sub line whose main line has a value, the
        /// result is false. If both are null, the result is true. A parent that is null and either
        /// not a sub line or a sub line without a main line gives true.
        /// </summary>
        private Boolean ShouldPropertyChangedByDefaultChanged<TValueType>(Func<TableItemShapeLineViewModel, TValueType?> getValueFunction, Action propertyChanged)
            where TValueType : struct
        {
            if (getValueFunction(this.ParentViewModel) == null)
            {
                if (this.ParentViewModel.IsSubLine && this.MainLine != null)
                {
                    if (getValueFunction(this.MainLine) == null)
                    {
                        propertyChanged.Invoke();
                        return true;
                    }
                }
                else
                {
                    propertyChanged.Invoke();
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
