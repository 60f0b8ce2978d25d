/*
 * Wraps an IWideningRef model for a shape line so the UI can bind both to its own optional
 * widening values (width, increase, overlap space, filling location) and to their effective
 * defaults. An effective value is this reference's own value if set. Otherwise it is the main
 * line's widening view model's value when there is a main line, and otherwise the shape line's
 * default values. The constructor subscribes to the model's Changed event and to the main line's
 * ItemChanged, and Cleanup removes both. Model, default and main-line changes become property
 * notifications and are re-raised through ItemChanged, the same event this class reads from its
 * main line.
 */
using System;
using System.Linq.Expressions;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
    public class WideningRefViewModel : BaseNodeViewModel, IWideningRefViewModel
    {
        /// <summary>
        /// Backs the ItemChanged event. It fires after every model change, and after a default or
        /// main-line change only when that change reaches an effective value of this line.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="parentViewModel">der PatternRow</param>
        /// <param name="defaultShapeLineValuesViewModel">der Viewmodelnode der Patterndaten </param>
        /// <param name="wideningRef">das WideningRef</param>
        public WideningRefViewModel(TableItemShapeLineViewModel parentViewModel, IDefaultShapeLineValuesViewModel defaultShapeLineValuesViewModel, IWideningRef wideningRef)
            : base(parentViewModel, defaultShapeLineValuesViewModel)
        {
            WideningRef = wideningRef;

            // Without this subscription, edits to the model would raise neither PropertyChanged
            // nor ItemChanged. Cleanup undoes it.
            WideningRef.Changed += OnWideningChanged;

            // Only a line that has a main line follows that line's widening changes; otherwise
            // only the shape defaults feed the Default* values.
            if (MainLine != null)
            {
                MainLine.WideningViewModel.ItemChanged += OnWideningMainLineChanged;
            }
        }

        /// <summary>
        /// liefert den Breiten/Zunahmeort
        /// </summary>
        public Components.Data.PatternData.UnionKeyOrId DefaultFillingUnionKeyOrId
        {
            get
            {
                // This property does not read this reference's own FillingUnionKeyOrId. For a
                // sub-line whose main line has a filling key set, that key wins; if the main key
                // is null, or this is not a sub-line, the shape default is used.
                if (ParentViewModel.IsSubLine && (MainLine?.WideningViewModel.FillingUnionKeyOrId).HasValue)
                {
                    return MainLine.WideningViewModel.FillingUnionKeyOrId.Value;
                }

                return DefaultShapeLineValuesViewModel.WideningFillingUnionKeyOrId;
            }
        }

        /// <summary>
        /// das von Shapelinie bzw Hauptlinie gesetzte Zunahmeort ViewModel
        /// </summary>
        public IKnittingElementItemViewModel DefaultFillingKnittingElementViewModel => ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(DefaultFillingUnionKeyOrId);

        /// <summary>
        /// liefert die einzunehmende Zunahmen Breite
        /// </summary>
        public int DefaultIncrease
        {
            // Chain: own Increase, then the main line's DefaultIncrease (which applies the same
            // chain to its own main line), then the shape default. Example: own null, main line's
            // Increase 3, so the result is 3.
            get
            {
                if (Increase != null)
                {
                    return Increase.Value;
                }

                return MainLine != null ? MainLine.WideningViewModel.DefaultIncrease : DefaultShapeLineValuesViewModel.WideningIncrease;
            }
        }

        /// <summary>
        /// liefert den zur Verfügung stehenden Raum für eine Musteranlage die sich von Strick-, und Jacquardspalten ausbreitet
        /// </summary>
        public ShapeOverlapWidthWidening DefaultShapeOverlapWidthWidening
        {
            get
            {
                if (ShapeOverlapWidthWidening != null)
                {
                    return ShapeOverlapWidthWidening.Value;
                }

                // Same fallback chain as DefaultIncrease. The main line's getter recurses until a
                // line has its own value or no main line.
                return MainLine != null ? MainLine.WideningViewModel.DefaultShapeOverlapWidthWidening : DefaultShapeLineValuesViewModel.WideningShapeOverlapWidthWidening;
            }
        }

        /// <summary>
        /// liefert die Zunahmebreite
        /// </summary>
        public ushort DefaultWidth
        {
            get
            {
                if (Width != null)
                {
                    return Width.Value;
                }

                // Example: own Width null and no main line, so the result is the shape default
                // WideningWidth.
                return MainLine != null ? MainLine.WideningViewModel.DefaultWidth : DefaultShapeLineValuesViewModel.WideningWidth;
            }
        }

        /// <summary>
        ///     Liefert den Breiten/Zunahmeort
        /// </summary>
        public IKnittingElementItemViewModel FillingKnittingElementViewModel => FillingUnionKeyOrId != null ? ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(FillingUnionKeyOrId.Value) : null;

        /// <summary>
        /// liefert den Breiten/Zunahmeort
        /// </summary>
        public UnionKeyOrId? FillingUnionKeyOrId
        {
            get => WideningRef.FillingUnionKeyOrId;
            set
            {
                // Comparing first means an unchanged value opens no transaction and writes
                // nothing. Real writes run inside a WideningRefViewModelSetModified transaction.
                if (FillingUnionKeyOrId != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.WideningRefViewModelSetModified, () => WideningRef.FillingUnionKeyOrId = value);
                }
            }
        }

        /// <summary>
        /// liefert die Zunahmen Breite
        /// </summary>
        public int? Increase
        {
            get => WideningRef.Increase;
            set
            {
                // Same guarded, transactional write as the other setters.
                if (Increase != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.WideningRefViewModelSetModified, () => WideningRef.Increase = value);
                }
            }
        }

        /// <summary>
        /// liefert den zur Verfügung stehenden Raum für eine Musteranlage die sich von Strick-, und Jacquardspalten ausbreitet
        /// </summary>
        public ShapeOverlapWidthWidening? ShapeOverlapWidthWidening
        {
            get => WideningRef.ShapeOverlapWidthWidening;
            set
            {
                if (ShapeOverlapWidthWidening != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.WideningRefViewModelSetModified, () => WideningRef.ShapeOverlapWidthWidening = value);
                }
            }
        }

        /// <summary>
        /// liefert die Zunahme-Referenz
        /// </summary>
        public IWideningRef WideningRef { get; set; }

        /// <summary>
        /// liefert die Zunahmebreite
        /// </summary>
        public ushort? Width
        {
            get => WideningRef.Width;
            set
            {
                if (Width != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.WideningRefViewModelSetModified, () => WideningRef.Width = value);
                }
            }
        }

        /// <summary>
        /// Removes both handlers that the constructor added, then runs the base cleanup. The
        /// main-line handler is only removed when that line and its widening view model are still
        /// present.
        /// </summary>
        public override void Cleanup()
        {
            WideningRef.Changed -= OnWideningChanged;

            if (MainLine?.WideningViewModel != null)
            {
                MainLine.WideningViewModel.ItemChanged -= OnWideningMainLineChanged;
            }
            base.Cleanup();
        }

        /// <summary>
        /// Wird ausgelöst wenn ein Defaultwert geändert wurde
        /// </summary>
        protected override void OnDefaultValuesChanged(object sender, EventArgs<DefaultShapeLineValuesProperties> e)
        {
            // A shape default change matters only where no own or main-line value overrides it.
            // The helper decides this and raises the Default* notifications; only then is a new
            // ItemChanged fired for the matching widening property.
            switch (e.Argument)
            {
                case DefaultShapeLineValuesProperties.WideningShapeOverlapWidthWidening:
                    if (ShouldPropertyChangedByDefaultChanged(d => d.ShapeOverlapWidthWidening, () => OnPropertyChanged(() => DefaultShapeOverlapWidthWidening)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, new EventArgs<WideningRefProperties>(WideningRefProperties.ShapeOverlapWidthWidening));
                    }

                    break;

                case DefaultShapeLineValuesProperties.WideningWidth:
                    if (ShouldPropertyChangedByDefaultChanged(d => d.Width, () => OnPropertyChanged(() => DefaultWidth)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, new EventArgs<WideningRefProperties>(WideningRefProperties.Width));
                    }

                    break;

                case DefaultShapeLineValuesProperties.WideningIncrease:
                    if (ShouldPropertyChangedByDefaultChanged(d => d.Increase, () => OnPropertyChanged(() => DefaultIncrease)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, new EventArgs<WideningRefProperties>(WideningRefProperties.Increase));
                    }

                    break;

                case DefaultShapeLineValuesProperties.WideningFillingUnionKeyOrId:
                    // The filling key also refreshes the element view model resolved from the
                    // default key, so the second notification is passed in.
                    if (ShouldPropertyChangedByDefaultChanged(
                        d => d.FillingUnionKeyOrId,
                        () => OnPropertyChanged(() => DefaultFillingUnionKeyOrId),
                        () => OnPropertyChanged(() => DefaultFillingKnittingElementViewModel)
                    ))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, new EventArgs<WideningRefProperties>(WideningRefProperties.FillingUnionKeyOrId));
                    }

                    break;
            }
        }

        /// <summary>
        /// Each case raises both the raw property and its Default* counterpart, because the default
        /// getters read the raw value first.
        /// </summary>
        private void OnWideningChanged(object sender, EventArgs<WideningRefProperties> e)
        {
            switch (e.Argument)
            {
                case WideningRefProperties.ShapeOverlapWidthWidening:
                    OnPropertyChanged(() => ShapeOverlapWidthWidening);
                    OnPropertyChanged(() => DefaultShapeOverlapWidthWidening);
                    break;

                case WideningRefProperties.Width:
                    OnPropertyChanged(() => Width);
                    OnPropertyChanged(() => DefaultWidth);
                    break;

                case WideningRefProperties.Increase:
                    OnPropertyChanged(() => Increase);
                    OnPropertyChanged(() => DefaultIncrease);
                    break;

                // A filling change affects both resolved element view models, so all four bindings
                // are refreshed.
                case WideningRefProperties.FillingUnionKeyOrId:
                    OnPropertyChanged(() => FillingUnionKeyOrId);
                    OnPropertyChanged(() => FillingKnittingElementViewModel);
                    OnPropertyChanged(() => DefaultFillingUnionKeyOrId);
                    OnPropertyChanged(() => DefaultFillingKnittingElementViewModel);
                    break;
            }

            // Runs for every argument, including ones that no case lists, and passes the model's
            // arguments through unchanged.
            itemChangedUiWeakEvent.FireEvent(this, e);
        }

        /// <summary>
        /// Forwards the main line's event arguments as they are. The
        /// ShouldPropertyChangedByMainLineChanged helper is given this line's own value along with
        /// the notifications to raise.
        /// </summary>
        private void OnWideningMainLineChanged(object sender, EventArgs<WideningRefProperties> e)
        {
            switch (e.Argument)
            {
                case WideningRefProperties.ShapeOverlapWidthWidening:
                    if (ShouldPropertyChangedByMainLineChanged(ShapeOverlapWidthWidening, () => OnPropertyChanged(() => DefaultShapeOverlapWidthWidening)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, e);
                    }

                    break;

                case WideningRefProperties.Width:
                    if (ShouldPropertyChangedByMainLineChanged(Width, () => OnPropertyChanged(() => DefaultWidth)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, e);
                    }

                    break;

                case WideningRefProperties.Increase:
                    if (ShouldPropertyChangedByMainLineChanged(Increase, () => OnPropertyChanged(() => DefaultIncrease)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, e);
                    }

                    break;

                case WideningRefProperties.FillingUnionKeyOrId:
                    // Like the default case, the filling key passes two notifications: the key and
                    // the element view model resolved from it.
                    if (ShouldPropertyChangedByMainLineChanged(FillingUnionKeyOrId, () => OnPropertyChanged(() => DefaultFillingUnionKeyOrId), () => OnPropertyChanged(() => DefaultFillingKnittingElementViewModel)))
                    {
                        itemChangedUiWeakEvent.FireEvent(this, e);
                    }

                    break;
            }
        }

        /// <summary>
        /// prüft, ob sich durch eine geänderte Defaultvorgabe der wirksame Wert ändert, und meldet dann die Eigenschaften als geändert
        /// </summary>
        private bool ShouldPropertyChangedByDefaultChanged<TValueType>(Func<IWideningRefViewModel, TValueType?> getValueFunction, Action propertyChanged, Action property2Changed = null)
            where TValueType : struct
        {
            // An own value hides every default. Example: own Width 20, so a changed shape
            // WideningWidth returns false and raises nothing.
            if (getValueFunction(this).HasValue)
            {
                return false;
            }

            // For a sub-line, a value set on the main line also hides the shape default, so
            // nothing changes here either.
            if (ParentViewModel.IsSubLine && MainLine != null)
            {
                if (getValueFunction(MainLine.WideningViewModel).HasValue)
                {
                    return false;
                }
            }

            // Notifications are raised before returning true, so bound views update before the
            // caller fires ItemChanged.
            propertyChanged();
            property2Changed?.Invoke();
            return true;
        }

        /// <summary>
        /// Add and remove go straight to itemChangedUiWeakEvent, which holds the handlers. There is
        /// no field-backed delegate.
        /// </summary>
        public event EventHandler<EventArgs<WideningRefProperties>> ItemChanged
        {
            add => itemChangedUiWeakEvent.Add(value);
            remove => itemChangedUiWeakEvent.Remove(value);
        }
    }
}
