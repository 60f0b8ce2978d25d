/*
 * Wraps a narrowing reference model for a line item view and exposes its four nullable values:
 * filling union key or id, increase, shape narrowing look and width. It also exposes computed
 * defaults, which fall back to the main line's narrowing view model and then to the shared default
 * shape line values. Setters write to the model inside a transaction, and only when the value
 * differs. The model's Changed event then raises property-change notifications and re-raises
 * ItemChanged. Changes to the main line's narrowing values or to the shared defaults are forwarded
 * only when this line has no own value, and Cleanup detaches the handlers that the constructor
 * attaches.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// This view model represents the default values and the absolut values for
    /// the category narrowing of the line item detail view.
    /// </summary>
    public class NarrowingRefViewModel : BaseNodeViewModel, INarrowingRefViewModel
    {
        #region fields

        /// <summary>
        /// Holds the ItemChanged subscribers; all three change handlers raise it, so views and
        /// other narrowing view models that subscribe learn about changes here.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion fields

        #region construction

        public NarrowingRefViewModel(
            TableItemShapeLineViewModel parentViewModel,
            IDefaultShapeLineValuesViewModel defaultShapeLineValuesViewModel,
            INarrowingRef narrowingRef)
            : base(parentViewModel, defaultShapeLineValuesViewModel)
        {
            // The model must be non-null, because the next line dereferences it to subscribe.
            NarrowingRef = narrowingRef;
            NarrowingRef.Changed += OnNarrowingChanged;
            // MainLine may be null, and then no main line subscription is made; Cleanup checks for
            // null in the same way before unsubscribing.
            if (MainLine != null)
            {
                // Listening to the main line lets the inherited defaults of this line refresh when
                // the main line's values change.
                MainLine.NarrowingViewModel.ItemChanged += OnNarrowingMainLineChanged;
            }
        }

        #endregion construction

        #region properties

        /// <summary>
        /// Returns the default filling union key or id for this object.
        /// </summary>
        public UnionKeyOrId DefaultFillingUnionKeyOrId
        {
            get
            {
                // This default differs from the other three: it ignores this object's own
                // FillingUnionKeyOrId and the main line's computed default, and it inherits from
                // the main line only for a sub line that has an explicit main line value. For
                // example, a sub line whose main line holds null gets the shared
                // NarrowingFillingUnionKeyOrId.
                if (ParentViewModel.IsSubLine)
                {
                    if (MainLine?.NarrowingViewModel.FillingUnionKeyOrId != null)
                    {
                        return MainLine.NarrowingViewModel.FillingUnionKeyOrId.Value;
                    }
                }

                return DefaultShapeLineValuesViewModel.NarrowingFillingUnionKeyOrId;
            }
        }

        /// <summary>
        /// Returns the default increase for this object.
        /// </summary>
        public int DefaultIncrease
        {
            get
            {
                // The lookup order is own value, then the main line's DefaultIncrease (which
                // repeats the same chain on the main line), then the shared default. For example,
                // own null and main line Increase 3 gives 3; if both are null, the main line
                // returns NarrowingIncrease.
                if (Increase != null)
                {
                    return Increase.Value;
                }
                if (MainLine != null)
                {
                    return MainLine.NarrowingViewModel.DefaultIncrease;
                }

                return DefaultShapeLineValuesViewModel.NarrowingIncrease;
            }
        }

        /// <summary>
        /// Returns the default shape narrowing look for this object.
        /// </summary>
        public ShapeNarrowingLook DefaultShapeNarrowingLook
        {
            get
            {
                // Uses the same own, main line, shared order as DefaultIncrease, so a set
                // ShapeNarrowingLook always hides the inherited values.
                if (ShapeNarrowingLook != null)
                {
                    return ShapeNarrowingLook.Value;
                }
                if (MainLine != null)
                {
                    return MainLine.NarrowingViewModel.DefaultShapeNarrowingLook;
                }

                return DefaultShapeLineValuesViewModel.NarrowingShapeNarrowingLook;
            }
        }

        /// <summary>
        /// Returns the default width for this object.
        /// </summary>
        public UInt16 DefaultWidth
        {
            get
            {
                // Uses the same fallback order; a Width of 0 is a real value and is returned,
                // since only null falls through.
                if (Width != null)
                {
                    return Width.Value;
                }
                if (MainLine != null)
                {
                    return MainLine.NarrowingViewModel.DefaultWidth;
                }

                return DefaultShapeLineValuesViewModel.NarrowingWidth;
            }
        }

        /// <summary>
        /// Gets or sets the filling union key or id for this object.
        /// </summary>
        /// <remarks>This property may be null.</remarks>
        public UnionKeyOrId? FillingUnionKeyOrId
        {
            get { return NarrowingRef.FillingUnionKeyOrId; }
            set
            {
                // Comparing nullables treats null and null as equal, so clearing an already empty
                // value does nothing and opens no transaction.
                if (FillingUnionKeyOrId == value)
                {
                    return;
                }

                // Only the model is written here; the notifications for both FillingUnionKeyOrId
                // and its default come back through OnNarrowingChanged when the model raises
                // Changed.
                TransactionManagerHelper.UseTransaction((TransactionId)60060, () => NarrowingRef.FillingUnionKeyOrId = value);
            }
        }

        /// <summary>
        /// Gets or sets the increase for this object.
        /// </summary>
        /// <remarks>This property may be null.</remarks>
        public int? Increase
        {
            get { return NarrowingRef.Increase; }
            set
            {
                if (Increase == value)
                {
                    return;
                }

                // As with the filling key, a change is visible only after the model's Changed
                // event reaches OnNarrowingChanged.
                TransactionManagerHelper.UseTransaction((TransactionId)60060, () => NarrowingRef.Increase = value);
            }
        }

        /// <summary>
        /// Holds the model of this view model.
        /// </summary>
        public INarrowingRef NarrowingRef { get; set; }

        /// <summary>
        /// Gets or sets the shape narrowing look for this object.
        /// </summary>
        /// <remarks>This property may be null.</remarks>
        public ShapeNarrowingLook? ShapeNarrowingLook
        {
            get { return NarrowingRef.ShapeNarrowingLook; }
            set
            {
                if (ShapeNarrowingLook == value)
                {
                    return;
                }

                TransactionManagerHelper.UseTransaction((TransactionId)60060, () => NarrowingRef.ShapeNarrowingLook = value);
            }
        }

        /// <summary>
        /// Gets or sets the width for this object.
        /// </summary>
        /// <remarks>This property may be null.</remarks>
        public UInt16? Width
        {
            get { return NarrowingRef.Width; }
            set
            {
                if (Width == value)
                {
                    return;
                }

                TransactionManagerHelper.UseTransaction((TransactionId)60060, () => NarrowingRef.Width = value);
            }
        }

        #endregion properties

        #region event definitions

        /// <summary>
        /// Registration for the item changed event.
        /// </summary>
        public event EventHandler<EventArgs<NarrowingRefProperties>> ItemChanged
        {
            // Subscribers are stored in itemChangedUiWeakEvent rather than in a delegate field,
            // and every raise goes through its FireEvent.
            add => itemChangedUiWeakEvent.Add(value);
            remove => itemChangedUiWeakEvent.Remove(value);
        }

        #endregion event definitions

        #region methods

        public override void Cleanup()
        {
            // Cleanup undoes both subscriptions made in the constructor; without it the model and
            // the main line view model keep calling into this instance.
            NarrowingRef.Changed -= OnNarrowingChanged;
            // Checks NarrowingViewModel as well, because MainLine may be present without it at
            // cleanup time.
            if (MainLine?.NarrowingViewModel != null)
            {
                MainLine.NarrowingViewModel.ItemChanged -= OnNarrowingMainLineChanged;
            }

            // The base cleanup runs last, after this class's own handlers are removed.
            base.Cleanup();
        }

        /// <summary>
        /// Reads the default knitting element that was hold by the filling union key or id.
        /// </summary>
        public IKnittingElementItemViewModel DefaultFillingKnittingElementViewModel => ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(DefaultFillingUnionKeyOrId);

        /// <summary>
        /// Reads the knitting element that was hold by the filling union key or id.
        /// </summary>
        public IKnittingElementItemViewModel FillingKnittingElementViewModel => FillingUnionKeyOrId != null ? ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(FillingUnionKeyOrId.Value) : null;

        /// <summary>
        /// Reacts when the shared default values change. For each narrowing property it notifies
        /// the matching Default property, and raises ItemChanged with the matching
        /// NarrowingRefProperties value only when the shared default is actually the effective
        /// value here. Other arguments are ignored.
        /// </summary>
        protected override void OnDefaultValuesChanged(object sender, EventArgs<DefaultShapeLineValuesProperties> e)
        {
            switch (e.Argument)
            {
                case DefaultShapeLineValuesProperties.NarrowingShapeNarrowingLook:
                    if (ShouldPropertyChangedByDefaultChanged(d => d.ShapeNarrowingLook, () => OnPropertyChanged(() => DefaultShapeNarrowingLook)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, new EventArgs<NarrowingRefProperties>(NarrowingRefProperties.ShapeNarrowingLook));
                    }
                    break;
                case DefaultShapeLineValuesProperties.NarrowingWidth:
                    if (ShouldPropertyChangedByDefaultChanged(d => d.Width, () => OnPropertyChanged(() => DefaultWidth)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, new EventArgs<NarrowingRefProperties>(NarrowingRefProperties.Width));
                    }
                    break;
                case DefaultShapeLineValuesProperties.NarrowingIncrease:
                    if (ShouldPropertyChangedByDefaultChanged(d => d.Increase, () => OnPropertyChanged(() => DefaultIncrease)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, new EventArgs<NarrowingRefProperties>(NarrowingRefProperties.Increase));
                    }
                    break;
                case DefaultShapeLineValuesProperties.NarrowingFillingUnionKeyOrId:
                    // The filling case also notifies DefaultFillingKnittingElementViewModel,
                    // because that element is looked up from DefaultFillingUnionKeyOrId.
                    if (ShouldPropertyChangedByDefaultChanged(d => d.FillingUnionKeyOrId, () => OnPropertyChanged(() => DefaultFillingUnionKeyOrId), () => OnPropertyChanged(() => DefaultFillingKnittingElementViewModel)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, new EventArgs<NarrowingRefProperties>(NarrowingRefProperties.FillingUnionKeyOrId));
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles changes to this line's own model. Both the raw property and its Default
        /// counterpart are notified, since the Default getters return the own value whenever it is
        /// set.
        /// </summary>
        private void OnNarrowingChanged(object sender, EventArgs<NarrowingRefProperties> e)
        {
            switch (e.Argument)
            {
                case NarrowingRefProperties.ShapeNarrowingLook:
                    OnPropertyChanged(() => ShapeNarrowingLook);
                    OnPropertyChanged(() => DefaultShapeNarrowingLook);
                    break;

                case NarrowingRefProperties.Width:
                    OnPropertyChanged(() => Width);
                    OnPropertyChanged(() => DefaultWidth);
                    break;

                case NarrowingRefProperties.Increase:
                    OnPropertyChanged(() => Increase);
                    OnPropertyChanged(() => DefaultIncrease);
                    break;

                // The two knitting element properties are derived from the filling keys, so they
                // are notified together with them.
                case NarrowingRefProperties.FillingUnionKeyOrId:
                    OnPropertyChanged(() => FillingUnionKeyOrId);
                    OnPropertyChanged(() => FillingKnittingElementViewModel);
                    OnPropertyChanged(() => DefaultFillingUnionKeyOrId);
                    OnPropertyChanged(() => DefaultFillingKnittingElementViewModel);
                    break;
            }

            // ItemChanged is re-raised for every argument, including any not matched by the
            // switch, so listeners such as sub line view models always hear of own changes.
            itemChangedUiWeakEvent.FireEvent(this, e);
        }

        /// <summary>
        /// Handles changes raised by the main line's narrowing view model. For each property,
        /// ShouldPropertyChangedByMainLineChanged gets this line's own current value and the
        /// notification actions, and ItemChanged is passed on only when it returns true.
        /// </summary>
        private void OnNarrowingMainLineChanged(object sender, EventArgs<NarrowingRefProperties> e)
        {
            switch (e.Argument)
            {
                case NarrowingRefProperties.ShapeNarrowingLook:
                    if (ShouldPropertyChangedByMainLineChanged(ShapeNarrowingLook, () => OnPropertyChanged(() => DefaultShapeNarrowingLook)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, e);
                    }
                    break;

                case NarrowingRefProperties.Width:
                    if (ShouldPropertyChangedByMainLineChanged(Width, () => OnPropertyChanged(() => DefaultWidth)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, e);
                    }
                    break;

                case NarrowingRefProperties.Increase:
                    if (ShouldPropertyChangedByMainLineChanged(Increase, () => OnPropertyChanged(() => DefaultIncrease)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, e);
                    }
                    break;

                case NarrowingRefProperties.FillingUnionKeyOrId:
                    if (ShouldPropertyChangedByMainLineChanged(FillingUnionKeyOrId, () => OnPropertyChanged(() => DefaultFillingUnionKeyOrId), () => OnPropertyChanged(() => DefaultFillingKnittingElementViewModel)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, e);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns true and runs the notification actions when the shared default would be the
        /// effective value. That is the case when this object's value is null and either it is not
        /// a sub line with a main line, or the main line's value is also null. For example, for a
        /// sub line with own Width null and main line Width 5, it returns false, because the main
        /// line's 5 hides the shared default.
        /// </summary>
        private bool ShouldPropertyChangedByDefaultChanged<TValueType>(Func<INarrowingRefViewModel, TValueType?> getValueFunction, Action propertyChanged, Action property2Changed = null)
            where TValueType : struct
        {
            if (getValueFunction(this) == null)
            {
                // A sub line whose MainLine is null takes the else branch and is treated like a
                // main line.
                if (ParentViewModel.IsSubLine && MainLine != null)
                {
                    if (getValueFunction(MainLine.NarrowingViewModel) == null)
                    {
                        propertyChanged();
                        property2Changed?.Invoke();

                        return true;
                    }
                }
                else
                {
                    propertyChanged();
                    property2Changed?.Invoke();

                    return true;
                }
            }

            return false;
        }

        #endregion methods
    }
}
