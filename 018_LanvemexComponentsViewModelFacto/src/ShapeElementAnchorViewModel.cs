/*
 * Exposes one shape element anchor to data binding without storing any values of its own: each
 * getter reads from the wrapped IShapeElementAnchorRef. Each setter writes back through
 * TransactionManagerHelper.UseTransaction, but only when the value differs. Notifications travel
 * the other way. The constructor subscribes to the anchor's Changed event, and
 * OnShapeElementAnchorChanged turns each reported property into notifications for every view-model
 * property that depends on it. It then forwards the same event to ItemChanged subscribers. Cleanup
 * detaches that subscription and has to be called when the view model is discarded.
 */
using System;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.ViewModelFactory
{
    public class ShapeElementAnchorViewModel : BindingBase, IShapeElementAnchorViewModel
    {
        #region Fields

        /// <summary>
        /// Holds the ItemChanged subscribers; OnShapeElementAnchorChanged fires it with the
        /// anchor's own event arguments.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion Fields


        #region Constructor

        /// <summary>
        /// The subscription made here lets the anchor's Changed event keep a reference to this
        /// instance until Cleanup removes it. parentViewModel is used two levels up, as
        /// ParentViewModel.ParentViewModel, to resolve line keys into line view models.
        /// </summary>
        public ShapeElementAnchorViewModel(ShapeElementViewModel parentViewModel, IShapeElementAnchorRef shapeElementAnchor)
        {
            ParentViewModel = parentViewModel;
            ShapeElementAnchor = shapeElementAnchor;

            ShapeElementAnchor.Changed += OnShapeElementAnchorChanged;
        }

        #endregion Constructor


        #region Properties

        public ShapeDocking DockingTypeBase
        {
            get { return ShapeElementAnchor.DockingTypeBase; }
            set
            {
                // The equality check skips the transaction when nothing changes. The setter itself
                // raises no notification; that arrives through the anchor's Changed event and
                // OnShapeElementAnchorChanged.
                if (DockingTypeBase != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeElementValue,
                                                            () => ShapeElementAnchor.DockingTypeBase = value);
                }
            }
        }

        public ShapeDocking DockingTypeElement
        {
            get { return ShapeElementAnchor.DockingTypeElement; }
            set
            {
                if (DockingTypeElement != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeElementValue,
                                                            () => ShapeElementAnchor.DockingTypeElement = value);
                }
            }
        }

        /// <summary>
        /// Scans the grandparent's TableShapeLineViewModel.Items for the first item whose Key.Key
        /// equals LineKeyBase.Key.Key. Returns null when LineKeyBase holds no key (IsKey false) or
        /// no item matches. The value is recomputed on every read, so the LineKeyBase change case
        /// also notifies this property.
        /// </summary>
        public ITableItemShapeLineViewModel LineBaseViewModel
        {
            get
            {
                return LineKeyBase.IsKey ? ParentViewModel.ParentViewModel.TableShapeLineViewModel.Items.FirstOrDefault(itm => itm.Key.Key == LineKeyBase.Key.Key) : null;
            }
        }

        /// <summary>
        /// Same lookup as LineBaseViewModel, driven by LineKeyElement instead.
        /// </summary>
        public ITableItemShapeLineViewModel LineElementViewModel
        {
            get { return LineKeyElement.IsKey ? ParentViewModel.ParentViewModel.TableShapeLineViewModel.Items.FirstOrDefault(itm => itm.Key.Key == LineKeyElement.Key.Key) : null; }
        }

        public UnionKeyOrId LineKeyBase
        {
            get { return ShapeElementAnchor.LineKeyBase; }
            set
            {
                if (LineKeyBase != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeElementValue,
                                                            () => ShapeElementAnchor.LineKeyBase = value);
                }
            }
        }

        public UnionKeyOrId LineKeyElement
        {
            get { return ShapeElementAnchor.LineKeyElement; }
            set
            {
                if (LineKeyElement != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeElementValue,
                                                            () => ShapeElementAnchor.LineKeyElement = value);
                }
            }
        }

        public Position<double> PositionElement
        {
            get { return ShapeElementAnchor.PositionElement; }
            set
            {
                if (PositionElement != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeElementValue,
                                                            () => ShapeElementAnchor.PositionElement = value);
                }
            }
        }

        /// <summary>
        /// Backed by the anchor's PositionElementAbsolutStitches member, so changes arrive under
        /// ShapeElementAnchorRefProperties.PositionElementAbsolutStitches.
        /// </summary>
        public Position<int> PositionElementAbsoluteStitches
        {
            get { return ShapeElementAnchor.PositionElementAbsolutStitches; }
            set
            {
                if (PositionElementAbsoluteStitches != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeElementValue,
                                                            () => ShapeElementAnchor.PositionElementAbsolutStitches = value);

                }
            }
        }

        /// <summary>
        /// Replaces the whole position and keeps the current Y. With a stored (3, 7), setting X to
        /// 5 writes (5, 7). Y is read when the lambda runs.
        /// </summary>
        public int PositionElementAbsoluteStitchesX
        {
            get { return PositionElementAbsoluteStitches.X; }
            set
            {
                if (PositionElementAbsoluteStitchesX != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeElementValue,
                                                            () =>
                                                            ShapeElementAnchor.PositionElementAbsolutStitches = new Position<int>(value, PositionElementAbsoluteStitchesY));
                }
            }
        }

        /// <summary>
        /// Mirror of the X setter: keeps the current X and writes a new Position with the given Y,
        /// so (3, 7) with Y set to 9 becomes (3, 9).
        /// </summary>
        public int PositionElementAbsoluteStitchesY
        {
            get { return PositionElementAbsoluteStitches.Y; }
            set
            {
                if (PositionElementAbsoluteStitchesY != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeElementValue,
                                                            () =>
                                                            ShapeElementAnchor.PositionElementAbsolutStitches = new Position<int>(PositionElementAbsoluteStitchesX, value));
                }
            }
        }

        /// <summary>
        /// Uses Equals rather than != so that a stored NaN counts as equal to a new NaN, and no
        /// transaction is started. This lambda also returns the new position to UseTransaction.
        /// </summary>
        public double PositionElementX
        {
            get { return PositionElement.X; }
            set
            {
                if (!PositionElementX.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeElementValue,
                                                            () =>
                                                            {
                                                                var res = new Position<double>(value, PositionElementY);

                                                                ShapeElementAnchor.PositionElement = res;

                                                                return res;
                                                            });
                }
            }
        }
        /// <summary>
        /// Mirror of PositionElementX: a stored (2.5, 4.0) with Y set to 6.0 becomes (2.5, 6.0).
        /// </summary>
        public double PositionElementY
        {
            get { return PositionElement.Y; }
            set
            {
                if (!PositionElementY.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.SetShapeElementValue,
                                                            () =>
                                                            {
                                                                var res = new Position<double>(PositionElementX, value);

                                                                ShapeElementAnchor.PositionElement = res;

                                                                return res;
                                                            });
                }
            }
        }
        /// <summary>
        /// The wrapped model object; every value shown by this view model is read from and written
        /// to it.
        /// </summary>
        public IShapeElementAnchorRef ShapeElementAnchor { get; }

        internal ShapeElementViewModel ParentViewModel { get; }

        #endregion Properties


        #region Events

        #region Public Events

        /// <summary>
        /// Raises only a Translation notification so that bindings reread it after a language
        /// switch; no other property is refreshed.
        /// </summary>
        public void OnLanguageChanged()
        {
            OnPropertyChanged(() => Translation);
        }

        public event EventHandler<EventArgs<ShapeElementAnchorRefProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Detaches from the anchor's Changed event. After this, changes made to the anchor no
        /// longer reach bindings or ItemChanged subscribers.
        /// </summary>
        public void Cleanup()
        {
            ShapeElementAnchor.Changed -= OnShapeElementAnchorChanged;
        }

        #endregion Public Events

        #region Event Handling Methods


        /// <summary>
        /// A PositionElement change notifies PositionElement, PositionElementX and PositionElementY
        /// together. The same holds for the absolute-stitch position and its X and Y. A line key
        /// change also notifies the matching line view model. An argument with no matching case
        /// raises no property notification.
        /// </summary>
        private void OnShapeElementAnchorChanged(object sender, EventArgs<ShapeElementAnchorRefProperties> e)
        {
            switch (e.Argument)
            {
                case ShapeElementAnchorRefProperties.LineKeyBase:
                    OnPropertyChanged(() => LineKeyBase);
                    OnPropertyChanged(() => LineBaseViewModel);
                    break;
                case ShapeElementAnchorRefProperties.LineKeyElement:
                    OnPropertyChanged(() => LineKeyElement);
                    OnPropertyChanged(() => LineElementViewModel);
                    break;
                case ShapeElementAnchorRefProperties.DockingTypeBase:
                    OnPropertyChanged(() => DockingTypeBase);
                    break;
                case ShapeElementAnchorRefProperties.DockingTypeElement:
                    OnPropertyChanged(() => DockingTypeElement);
                    break;
                case ShapeElementAnchorRefProperties.PositionElement:
                    OnPropertyChanged(() => PositionElement);
                    OnPropertyChanged(() => PositionElementX);
                    OnPropertyChanged(() => PositionElementY);
                    break;
                case ShapeElementAnchorRefProperties.PositionElementAbsolutStitches:
                    OnPropertyChanged(() => PositionElementAbsoluteStitches);
                    OnPropertyChanged(() => PositionElementAbsoluteStitchesX);
                    OnPropertyChanged(() => PositionElementAbsoluteStitchesY);
                    break;
            }
     
            // Runs after the notifications and for every argument, including values no case
            // handles, so ItemChanged subscribers always hear of the change after bindings do.
            itemChangedUiWeakEvent.FireEvent(this, e);
        }
        #endregion Event Handling Methods

        #endregion Events
    }
}
