/*
 * Exposes one shape element's fill and border settings to the UI by wrapping an
 * IShapeElementFillOptionsRef data container. Each setter skips unchanged values and writes
 * through TransactionManagerHelper.UseTransaction under ItemDataChanged, and does not raise
 * PropertyChanged itself. Instead, the container's Changed event comes back into
 * OnShapeElementFillOptionsChanged. That handler raises PropertyChanged for the changed property
 * and any lookup property derived from it, then passes the same argument on to ItemChanged
 * subscribers. Color, knitting element and pattern element lookups walk four ParentViewModel
 * levels up to shared tables. The constructor subscribes to Changed, and Cleanup removes that
 * subscription.
 */
using System;
using System.Linq;
using Lanvemex.Components.UI;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.PatternElement;

// ReSharper disable ArrangeThisQualifier
namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Fill out/areas border options
    /// </summary>
    /// <see cref="ShapeElementViewModel"/>
    public class ShapeElementFillOptionsViewModel : BindingBase, IShapeElementFillOptionsViewModel
    {
        /// <summary>
        /// Cached result of UpdatePatternElement. Unlike the other properties, it is not read from
        /// the container, so its change notification is raised in its own setter.
        /// </summary>
        private IPatternElementItemViewModel _patternElementItemViewModel;
        /// <summary>
        /// Stores the ItemChanged handlers. OnShapeElementFillOptionsChanged fires it after the
        /// property notifications.
        /// </summary>
        private readonly UiWeakEvent _itemChanged = new UiWeakEvent();

        public ShapeElementFillOptionsViewModel(ShapeElementViewModel shapeElementViewModel, IShapeElementFillOptionsRef shapeElementFillOptions)
        {
            // Both the parent and the container must be assigned before the subscription and
            // UpdatePatternElement below. UpdatePatternElement reads FillPatternElement from the
            // container and walks the parent chain.
            this.ParentViewModel = shapeElementViewModel;
            this.ShapeElementFillOptions = shapeElementFillOptions;
            // Every container change is routed back through this handler. Cleanup removes the same
            // handler.
            this.ShapeElementFillOptions.Changed += OnShapeElementFillOptionsChanged;
            // No Changed event fires for a value the container already holds, so the cached
            // pattern element view model is resolved once here.
            this.UpdatePatternElement();
        }

        #region Setter and Getter of ShapeElementFillOptions child object attributes
        public BorderBehaviour BorderBehaviour
        {
            get => this.ShapeElementFillOptions.BorderBehaviour;
            set
            {
                // The guard avoids opening a transaction for an assignment that would not change
                // anything. PropertyChanged for BorderBehaviour is raised later, when the
                // container reports the change.
                if (this.BorderBehaviour != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.BorderBehaviour = value);
                }
            }
        }

        public Key16 BorderColorKey
        {
            get => this.ShapeElementFillOptions.BorderColorKey;
            set
            {
                // Only the Key field of the two Key16 values is compared. A new value with the
                // same Key is therefore not written, even if other parts of the struct differ.
                if (this.BorderColorKey.Key != value.Key)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.BorderColorKey = value);
                }
            }
        }

        /// <summary>
        /// Gets the border color view model
        /// </summary>
        public IColorItemViewModel BorderColorViewModel
        {
            get
            {
                // The lookup is recomputed on every read and returns null when no color item
                // matches the key. Its notification is raised together with BorderColorKey in the
                // change handler.
                return this.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.TableColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.BorderColorKey));
            }
        }

        /// <summary>
        /// Gets set the border element 
        /// </summary>
        public UnionKeyOrId BorderElement
        {
            get => this.ShapeElementFillOptions.BorderElement;
            set
            {
                // Same guard and transaction pattern as the other setters, using the UnionKeyOrId
                // inequality operator.
                if (this.BorderElement != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.BorderElement = value);
                }
            }
        }

        /// <summary>
        /// Gets sets the border height of bottom 
        /// </summary>
        /// <seealso cref="BorderHeightTop"/>
        public short BorderHeightBottom
        {
            get => this.ShapeElementFillOptions.BorderHeightBottom;
            set
            {
                if (this.BorderHeightBottom != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.BorderHeightBottom = value);
                }
            }
        }

        /// <summary>
        /// Gets sets the border height of top 
        /// </summary>
        /// <seealso cref="BorderHeightBottom"/>
        public short BorderHeightTop
        {
            get => this.ShapeElementFillOptions.BorderHeightTop;
            set
            {
                if (this.BorderHeightTop != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.BorderHeightTop = value);
                }
            }
        }

        /// <summary>
        /// Get knitting element view model
        /// </summary>
        public IKnittingElementItemViewModel BorderKnittingElementItemViewModel
        {
            get
            {
                // Resolved through the knitting element view model on every read, with no caching.
                // The change handler raises it whenever BorderElement changes.
                return this.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(this.BorderElement);
            }
        }

        /// <summary>
        /// Gets sets the left width 
        /// </summary>
        /// <seealso cref="BorderWidthRight"/>
        public short BorderWidthLeft
        {
            get => this.ShapeElementFillOptions.BorderWidthLeft;
            set
            {
                if (this.BorderWidthLeft != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.BorderWidthLeft = value);
                }
            }
        }

        /// <summary>
        /// Gets sets the right width 
        /// </summary>
        /// <seealso cref="BorderWidthLeft"/>
        public short BorderWidthRight
        {
            get => this.ShapeElementFillOptions.BorderWidthRight;
            set
            {
                if (this.BorderWidthRight != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.BorderWidthRight = value);
                }
            }
        }

        public Key16 FillColorKey
        {
            get => this.ShapeElementFillOptions.FillColorKey;
            set
            {
                // As with BorderColorKey, only the Key fields are compared before writing through
                // a transaction.
                if (this.FillColorKey.Key != value.Key)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.FillColorKey = value);
                }
            }
        }

        public IColorItemViewModel FillColorViewModel
        {
            get
            {
                // Returns null when the fill color key matches no table color item. It is
                // refreshed whenever FillColorKey changes.
                return this.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.TableColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.FillColorKey));
            }
        }

        /// <summary>
        /// Gets sets horizontal distance of lines in fill area 
        /// </summary>
        /// <seealso cref="FillDistanceStitchesY"/>
        public short FillDistanceStitchesX
        {
            get => this.ShapeElementFillOptions.FillDistanceStitchesX;
            set
            {
                if (this.FillDistanceStitchesX != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.FillDistanceStitchesX = value);
                }
            }
        }

        /// <summary>
        /// Gets sets vertical distance of lines in fill area 
        /// </summary>
        /// <seealso cref="FillDistanceStitchesX"/>
        public short FillDistanceStitchesY
        {
            get => this.ShapeElementFillOptions.FillDistanceStitchesY;
            set
            {
                if (this.FillDistanceStitchesY != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.FillDistanceStitchesY = value);
                }
            }
        }

        /// <summary>
        /// Gets sets the Fill Edging type 
        /// </summary>
        /// <remarks>End Knitting At Boundary,Full Allover</remarks>
        public EdgingType FillEdgingType
        {
            get => this.ShapeElementFillOptions.FillEdgingType;
            set
            {
                if (this.FillEdgingType != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.FillEdgingType = value);
                }
            }
        }

        public UnionKeyOrId FillElement
        {
            get => this.ShapeElementFillOptions.FillElement;
            set
            {
                // A change here also makes the change handler refresh
                // FillKnittingElementItemViewModel.
                if (this.FillElement != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.FillElement = value);
                }
            }
        }

        /// <summary>
        /// Gets sets the fill kind 
        /// </summary>
        public FillKind FillKind
        {
            get => this.ShapeElementFillOptions.FillKind;
            set
            {
                if (this.FillKind != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.FillKind = value);
                }
            }
        }

        /// <summary>
        /// Get knitting element view model
        /// </summary>
        public IKnittingElementItemViewModel FillKnittingElementItemViewModel
        {
            get
            {
                // Recomputed on each read from the current FillElement, so it is only as current
                // as the last notification raised for it.
                return this.ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.KnittingElementViewModel.GetKnittingElementViewModel(this.FillElement);
            }
        }

        public UnionKeyOrId FillPatternElement
        {
            get => this.ShapeElementFillOptions.FillPatternElement;
            set
            {
                // When the container reports this property as changed, the handler calls
                // UpdatePatternElement. Writing a new key here therefore also replaces
                // PatternElementItemViewModel.
                if (this.FillPatternElement != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.FillPatternElement = value);
                }
            }
        }

        /// <summary>
        /// Gets sets reference start position 
        /// </summary>
        public ShapeElementReferencePosition FillReferenceStartPosition
        {
            get => this.ShapeElementFillOptions.FillReferenceStartPosition;
            set
            {
                if (this.FillReferenceStartPosition != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.FillReferenceStartPosition = value);
                }
            }
        }

        public bool IsJacquard
        {
            get => this.ShapeElementFillOptions.IsJacquard;
            set
            {
                if (this.IsJacquard != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ItemDataChanged, () => this.ShapeElementFillOptions.IsJacquard = value);
                }
            }
        }

        public IPatternElementItemViewModel PatternElementItemViewModel
        {
            get
            {
                return this._patternElementItemViewModel;
            }
            set
            {
                // For an interface-typed value, this comparison is by reference, so only a
                // different instance, or null versus non-null, counts as a change.
                if (this.PatternElementItemViewModel != value)
                {
                    this._patternElementItemViewModel = value;
                    // Only the cached field changed and the container is not involved, so the
                    // notification is raised here directly.
                    this.OnAutoPropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// Main data container
        /// </summary>
        public IShapeElementFillOptionsRef ShapeElementFillOptions { get; }

        /// <summary>
        /// Shape view model
        /// </summary>
        internal ShapeElementViewModel ParentViewModel { get; }

        #region Methods
        public void OnLanguageChanged()
        {
            // Only Translation is refreshed. None of the data properties depend on the language.
            this.OnPropertyChanged(() => this.Translation);
        }

        /// <summary>
        /// Adds or update a pattern element
        /// </summary>
        /// <param name="patternElementData"></param>
        public void AssignPatternElement(IPatternElementData patternElementData)
        {
            // The null-conditional chain makes the method do nothing when any parent level, or the
            // pattern element view model, is missing.
            var patternEViewModel = this.ParentViewModel?.ParentViewModel?.ParentViewModel?.ParentViewModel?.PatternElementViewModel;
            if (patternEViewModel != null)
            {
                // FillPatternElement is reassigned only when AddPatternElement returns true. When
                // it returns false, the current reference stays as it was.
                if (patternEViewModel.AddPatternElement(patternElementData))
                {
                    // The element's metadata key is converted with ConvertToFKey16 and cast to
                    // UnionKeyOrId. The assignment goes through the transaction-backed setter, and
                    // the Changed event that follows calls UpdatePatternElement, which finds the
                    // item just added.
                    this.FillPatternElement = (UnionKeyOrId) patternElementData.MetaData.Key.ConvertToFKey16();
                }           
            }
        }
        /// <summary>
        /// Subscribers receive the container's change arguments unchanged, after this view model
        /// has raised its own property notifications.
        /// </summary>
        public event EventHandler<EventArgs<ShapeElementFillOptionsRefProperties>> ItemChanged
        {
            add
            {
                this._itemChanged.Add(value);
            }
            remove
            {
                this._itemChanged.Remove(value);
            }
        }

        /// <summary>
        /// Unsubscribes from the data container changes
        /// </summary>
        public void Cleanup()
        {
            // Removes the subscription made in the constructor. Container changes after this point
            // no longer reach this view model or its ItemChanged subscribers.
            this.ShapeElementFillOptions.Changed -= OnShapeElementFillOptionsChanged;
        }

        private void OnShapeElementFillOptionsChanged(object sender, EventArgs<ShapeElementFillOptionsRefProperties> e)
        {
            // Each container property maps to its matching view model property. Properties with
            // derived lookups raise a second notification, or refresh a cached value, in the same
            // case.
            switch (e.Argument)
            {
                case ShapeElementFillOptionsRefProperties.BorderBehaviour:
                    this.OnPropertyChanged(() => this.BorderBehaviour);
                    break;

                case ShapeElementFillOptionsRefProperties.BorderColorKey:
                    this.OnPropertyChanged(() => this.BorderColorKey);
                    // BorderColorViewModel is computed from BorderColorKey, so bindings to it must
                    // be told to re-read as well.
                    this.OnPropertyChanged(() => this.BorderColorViewModel);
                    break;

                case ShapeElementFillOptionsRefProperties.BorderElement:
                    this.OnPropertyChanged(() => this.BorderElement);
                    // The knitting element lookup depends on BorderElement and is refreshed with
                    // it.
                    this.OnPropertyChanged(() => this.BorderKnittingElementItemViewModel);
                    break;

                case ShapeElementFillOptionsRefProperties.BorderHeightBottom:
                    this.OnPropertyChanged(() => this.BorderHeightBottom);
                    break;

                case ShapeElementFillOptionsRefProperties.BorderHeightTop:
                    this.OnPropertyChanged(() => this.BorderHeightTop);
                    break;

                case ShapeElementFillOptionsRefProperties.BorderWidthLeft:
                    this.OnPropertyChanged(() => this.BorderWidthLeft);
                    break;

                case ShapeElementFillOptionsRefProperties.BorderWidthRight:
                    this.OnPropertyChanged(() => this.BorderWidthRight);
                    break;

                case ShapeElementFillOptionsRefProperties.FillColorKey:
                    this.OnPropertyChanged(() => this.FillColorKey);
                    // FillColorViewModel is derived from FillColorKey, so bindings to it must be
                    // told to re-read as well.
                    this.OnPropertyChanged(() => this.FillColorViewModel);
                    break;

                case ShapeElementFillOptionsRefProperties.FillDistanceStitchesX:
                    this.OnPropertyChanged(() => this.FillDistanceStitchesX);
                    break;

                case ShapeElementFillOptionsRefProperties.FillDistanceStitchesY:
                    this.OnPropertyChanged(() => this.FillDistanceStitchesY);
                    break;

                case ShapeElementFillOptionsRefProperties.FillPatternElement:
                    this.OnPropertyChanged(() => this.FillPatternElement);
                    // Notifies FillPatternElement first, then replaces the cached pattern element
                    // view model. Setting that cached value raises its own notification only when
                    // the item actually differs.
                    this.UpdatePatternElement();
                    break;

                case ShapeElementFillOptionsRefProperties.FillEdgingType:
                    this.OnPropertyChanged(() => this.FillEdgingType);
                    break;

                case ShapeElementFillOptionsRefProperties.FillElement:
                    this.OnPropertyChanged(() => this.FillElement);
                    // FillKnittingElementItemViewModel is derived from FillElement and is
                    // refreshed with it.
                    this.OnPropertyChanged(() => this.FillKnittingElementItemViewModel);
                    break;

                case ShapeElementFillOptionsRefProperties.FillKind:
                    this.OnPropertyChanged(() => this.FillKind);
                    break;

                case ShapeElementFillOptionsRefProperties.FillReferenceStartPosition:
                    this.OnPropertyChanged(() => this.FillReferenceStartPosition);
                    break;

                case ShapeElementFillOptionsRefProperties.IsJacquard:
                    this.OnPropertyChanged(() => this.IsJacquard);
                    break;

            }
            // Runs for every argument, including any value that matches no case above. ItemChanged
            // therefore sees each container change, whether or not a property notification was
            // raised for it.
            this._itemChanged.FireEvent(this, e);
        }

        /// <summary>
        /// Updates pattern element item view model
        /// </summary>
        private void UpdatePatternElement()
        {
            //Look after the pattern fill
            if (this.FillPatternElement.IsEmpty)
            {
                // An empty reference clears the cached view model.
                this.PatternElementItemViewModel = null;
            }
            else if (this.FillPatternElement.IsKey)
            {
                // If any parent level is missing, the cached value is left as it was. The same
                // happens when FillPatternElement is neither empty nor a key, because neither
                // branch runs.
                var patternEViewModel = this.ParentViewModel?.ParentViewModel?.ParentViewModel?.ParentViewModel?.PatternElementViewModel;
                if (patternEViewModel != null)
                {
                    // Matches on the inner Key of the item's metadata key. For example, when
                    // FillPatternElement.Key.Key equals an item's PatternElement.MetaData.Key.Key,
                    // that item is cached. When nothing matches, the cached value becomes null.
                    var item = patternEViewModel.Items.FirstOrDefault(itm => itm.PatternElement.MetaData.Key.Key == this.FillPatternElement.Key.Key);
                    this.PatternElementItemViewModel = item;
                }
            }
        }
        #endregion
    }

}
