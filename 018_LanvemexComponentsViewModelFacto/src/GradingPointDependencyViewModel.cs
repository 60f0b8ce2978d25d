/*
 * Wraps one grading point dependency record for binding, reading each value straight from the
 * record and writing a changed value back only inside a ViewModelPropertyChanged transaction. The
 * record's Changed event drives OnDataItemChanged, which raises property notices for the affected
 * key and for the point view model resolved from it. It also clears the matching cached lookup and
 * then re-fires the same argument to subscribers of this object's Changed event. Referenced points
 * are found by key in the Items of the table that owns the parent point, reached through
 * ParentViewModel.ParentViewModel.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Linq.Expressions;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;


    [DebuggerDisplay("{DebuggerDisplay}")]
    public class GradingPointDependencyViewModel : BindingBase, IGradingPointDependencyViewModel, ICleanup
    {
        #region Constructor(s)

        /// <summary>
        /// Neither argument is checked: the record is dereferenced at once to subscribe, and the
        /// parent is dereferenced by DebuggerDisplay and by every point lookup.
        /// </summary>
        public GradingPointDependencyViewModel(TableItemGradingPointViewModel parentViewModel, IGradingPointDependencyRef gradingPointDependencyRef)
        {
            ParentViewModel = parentViewModel;
            this.GradingPointDependencyData = gradingPointDependencyRef;

            // This subscription is the only route by which record changes reach bindings and this
            // object's Changed subscribers.
            this.GradingPointDependencyData.Changed += OnDataItemChanged;
        }

        /// <summary>
        /// Embeds the parent point's own debugger text, so the output shows the dependency kind
        /// followed by the owning point's key and piece.
        /// </summary>
        public string DebuggerDisplay => $"{typeof(GradingPointDependencyViewModel).Name} {nameof(Kind)} : {this.Kind} \t {typeof(TableItemGradingPointViewModel).Name} : {this.ParentViewModel.DebuggerDisplay}";

        public IGradingPointDependencyRef GradingPointDependencyData { get; }

        public bool IsMirroredOnVerticalOriginAxis
        {
           get
            {
                // All three conditions must hold: the Mirror kind, the OnVerticalAxis orientation,
                // and a set axis key whose Key equals Key16.Empty.Key. For example, Mirror with
                // OnVerticalAxis but a null axis key yields false.
                if (this.Kind == GradingPointDependendyKind.Mirror && this.Orientation == GradingPointDependencyOrientation.OnVerticalAxis)
                {
                    if (this.KindMirrorGradingPointAxis != null)
                    {
                        return this.KindMirrorGradingPointAxis.Value.Key == Key16.Empty.Key;
                    }
                }

                return false;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Read-only here; a Kind change shows up only through the record's Kind notice.
        /// </summary>
        public GradingPointDependendyKind Kind => GradingPointDependencyData.Kind;

        #region KindAxis

        public Key16? KindAxisGradingPoint1
        {
            get { return this.GradingPointDependencyData.KindAxisGradingPoint1; }
            set
            {
                // Nullable Equals treats null and null as equal, so clearing an already empty key
                // opens no transaction and writes nothing.
                if (!KindAxisGradingPoint1.Equals(value))
                    TransactionManagerHelper.UseTransaction(TransactionId.ViewModelPropertyChanged, () => this.GradingPointDependencyData.KindAxisGradingPoint1 = value);
            }
        }

        public ITableItemGradingPointViewModel KindAxisGradingPoint1ViewModel
        {
            get
            {
                if (KindAxisGradingPoint1 != null)
                {
                    // The cache is cleared only when the record reports KindAxisGradingPoint1. If the
                    // point table changes without that notice, a stale instance can be returned.
                    if (this.kindAxisGradingPoint1ViewModel == null)
                        this.kindAxisGradingPoint1ViewModel = this.ParentViewModel.ParentViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.KindAxisGradingPoint1.Value));

                    return this.kindAxisGradingPoint1ViewModel;
                }
                return null;
            }
        }

        public Key16? KindAxisGradingPoint2
        {
            get { return GradingPointDependencyData.KindAxisGradingPoint2; }
            set
            {
                if (!KindAxisGradingPoint2.Equals(value))
                    TransactionManagerHelper.UseTransaction(TransactionId.ViewModelPropertyChanged, () => GradingPointDependencyData.KindAxisGradingPoint2 = value);
            }
        }

        /// <summary>
        /// Not cached: every read searches the table, so the result always reflects the current
        /// Items.
        /// </summary>
        public ITableItemGradingPointViewModel KindAxisGradingPoint2ViewModel => KindAxisGradingPoint2 == null ? null : this.ParentViewModel.ParentViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.KindAxisGradingPoint2.Value));

        #endregion

        #region KindMirror

        public Key16? KindMirrorGradingPointAxis
        {
            get { return GradingPointDependencyData.KindMirrorGradingPointAxis; }
            set
            {
                if (!KindMirrorGradingPointAxis.Equals(value))
                    TransactionManagerHelper.UseTransaction(TransactionId.ViewModelPropertyChanged, () => GradingPointDependencyData.KindMirrorGradingPointAxis = value);
            }

        }

        /// <summary>
        /// Not cached, like KindAxisGradingPoint2ViewModel; each read searches the table again.
        /// </summary>
        public ITableItemGradingPointViewModel KindMirrorGradingPointAxisViewModel => KindMirrorGradingPointAxis == null ? null : this.ParentViewModel.ParentViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.KindMirrorGradingPointAxis.Value));

        public Key16? KindMirrorGradingPointMirrored
        {
            get { return GradingPointDependencyData.KindMirrorGradingPointMirrored; }
            set
            {
                if (!KindMirrorGradingPointMirrored.Equals(value))
                    TransactionManagerHelper.UseTransaction(TransactionId.ViewModelPropertyChanged, () => GradingPointDependencyData.KindMirrorGradingPointMirrored = value);
            }
        }

        /// <summary>
        /// Cached like KindAxisGradingPoint1ViewModel and reset only on a
        /// KindMirrorGradingPointMirrored notice.
        /// </summary>
        public ITableItemGradingPointViewModel KindMirrorGradingPointMirroredViewModel
        {
            get
            {
                if (KindMirrorGradingPointMirrored != null)
                {
                    // As with the other cached lookups, a failed search stores null and is retried
                    // on the next read.
                    if (this.kindMirrorGradingPointMirroredViewModel == null)
                        this.kindMirrorGradingPointMirroredViewModel = this.ParentViewModel.ParentViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.KindMirrorGradingPointMirrored.Value));

                    return this.kindMirrorGradingPointMirroredViewModel;

                }
                return null;
            }
        }
        #endregion

        #region KindPosition

        public Key16? KindPositionGradingPoint
        {
            get { return GradingPointDependencyData.KindPositionGradingPoint; }
            set
            {
                if (!KindPositionGradingPoint.Equals(value))
                    TransactionManagerHelper.UseTransaction(TransactionId.ViewModelPropertyChanged, () => GradingPointDependencyData.KindPositionGradingPoint = value);
            }
        }

        /// <summary>
        /// Cached and reset only on a KindPositionGradingPoint notice.
        /// </summary>
        public ITableItemGradingPointViewModel KindPositionGradingPointViewModel
        {
            get
            {
                if (KindPositionGradingPoint != null)
                {
                    if (this.kindPositionGradingPointViewModel == null)
                        this.kindPositionGradingPointViewModel = this.ParentViewModel.ParentViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.KindPositionGradingPoint.Value));

                    return this.kindPositionGradingPointViewModel;
                }
                return null;
            }

        }
        #endregion

        #endregion

        #region Methods

        public GradingPointDependencyOrientation Orientation
        {
            get { return GradingPointDependencyData.Orientation; }
            set
            {
                // Enum comparison: writing the current orientation opens no transaction and raises
                // no notice.
                if (Orientation != value)
                    TransactionManagerHelper.UseTransaction(TransactionId.ViewModelPropertyChanged, () => GradingPointDependencyData.Orientation = value);
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Holds the handlers added through Changed; OnDataItemChanged fires it after its own
        /// property notices.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        /// <summary>
        /// Cached lookups; null means not yet resolved. The getters fill them and OnDataItemChanged
        /// clears them.
        /// </summary>
        private ITableItemGradingPointViewModel kindAxisGradingPoint1ViewModel;

        private ITableItemGradingPointViewModel kindMirrorGradingPointMirroredViewModel;

        private ITableItemGradingPointViewModel kindPositionGradingPointViewModel;

        public TableItemGradingPointViewModel ParentViewModel { get; }

        /// <summary>
        /// A plain flag with no property notice; nothing in this class reads it.
        /// </summary>
        public bool IsIgnored { get; set; }

        #endregion

        #region ICleanup

        public void Cleanup()
        {
        }
        #endregion

        #region Events

        /// <summary>
        /// Handlers are kept in itemChangedUiWeakEvent and not on the record, so subscribers
        /// receive the forwarded argument with this view model as sender.
        /// </summary>
        public event EventHandler<EventArgs<GradingPointDependencyRefProperties>> Changed
        {
            add { this.itemChangedUiWeakEvent.Add(value); }
            remove { this.itemChangedUiWeakEvent.Remove(value); }
        }



        #endregion

        #region ToString

        public override string ToString()
        {
            return this.DebuggerDisplay;
        }

        #endregion

        private void OnDataItemChanged(object sender, EventArgs<GradingPointDependencyRefProperties> e)
        {
            // Each branch notifies the raw key first and then the view model derived from it, so a
            // binding that re-reads the point view model sees the new key. A value not listed here
            // raises no notice but is still forwarded below.
            switch (e.Argument)
            {
                case GradingPointDependencyRefProperties.Kind:
                    this.OnPropertyChanged(() => this.Kind);
                    break;
                case GradingPointDependencyRefProperties.Orientation:
                    this.OnPropertyChanged(() => this.Orientation);
                    break;
                case GradingPointDependencyRefProperties.KindMirrorGradingPointMirrored:
                    this.OnPropertyChanged(() => this.KindMirrorGradingPointMirrored);
                    // Clearing must come before the view model notice: a handler that reads
                    // KindMirrorGradingPointMirroredViewModel in response would otherwise get the
                    // instance resolved from the old key.
                    this.kindMirrorGradingPointMirroredViewModel = null;
                    this.OnPropertyChanged(() => this.KindMirrorGradingPointMirroredViewModel);

                    break;
                case GradingPointDependencyRefProperties.KindMirrorGradingPointAxis:
                    this.OnPropertyChanged(() => this.KindMirrorGradingPointAxis);
                    this.OnPropertyChanged(() => this.KindMirrorGradingPointAxisViewModel);

                    break;
                case GradingPointDependencyRefProperties.KindAxisGradingPoint1:
                    this.OnPropertyChanged(() => this.KindAxisGradingPoint1);
                    this.kindAxisGradingPoint1ViewModel = null;
                    this.OnPropertyChanged(() => this.KindAxisGradingPoint1ViewModel);

                    break;
                case GradingPointDependencyRefProperties.KindAxisGradingPoint2:
                    this.OnPropertyChanged(() => this.KindAxisGradingPoint2);
                    this.OnPropertyChanged(() => this.KindAxisGradingPoint2ViewModel);

                    break;
                case GradingPointDependencyRefProperties.KindPositionGradingPoint:
                    this.OnPropertyChanged(() => this.KindPositionGradingPoint);
                    this.kindPositionGradingPointViewModel = null;
                    this.OnPropertyChanged(() => this.KindPositionGradingPointViewModel);

                    break;
            }

            // Runs for every argument, after this object's notices, so Changed subscribers see
            // properties already updated; the argument is wrapped in a new EventArgs with this
            // object as sender.
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<GradingPointDependencyRefProperties>(e.Argument));
        }
    }
}
