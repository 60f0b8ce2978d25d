/*
 * Binds a list item to a local knitting element held by an `IKnittingElementHost`, forwarding most
 * properties to the element's `MetaData`. Setters write through to `MetaData` and notify only when
 * the value actually changes. The constructor subscribes to the element's `Changed` event and its
 * metadata's `Changed` event, and `Cleanup` removes both handlers and cleans any region child view
 * models. Element type changes are passed to the owning `KnittingElementViewModel`. Metadata
 * changes are moved onto the UI dispatcher, turned into `PropertyChanged` for the matching
 * properties, and then forwarded to that owner.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Infrastructure;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.State;

    [System.Diagnostics.DebuggerDisplay("LocalKnittingElementItemViewModel Name = {Name}")]
    public class LocalKnittingElementItemViewModel : KnittingElementItemViewModel
    {

        private readonly IKnittingElementHost knittingElementHost;
        /// <summary>
        /// Owner told about element type changes and about every metadata change handled on the UI
        /// thread.
        /// </summary>
        private readonly KnittingElementViewModel knittingElementViewModel;
        private IKnittingElementFolderViewModel parentFolderViewModel;

        /// <summary>
        /// Always true for this class; it is set once by the initializer and has no setter.
        /// </summary>
        public override bool IsLocalKnittingElement { get; } = true;

        public LocalKnittingElementItemViewModel(KnittingElementViewModel knittingElementViewModel, IKnittingElementFolderViewModel parentFolderViewModel,
                                                 IKnittingElementHost knittingElementHost)
        {
            this.knittingElementViewModel = knittingElementViewModel;
            this.parentFolderViewModel = parentFolderViewModel;
            this.knittingElementHost = knittingElementHost;

            // From here until `Cleanup` runs, the element's events hold a reference to this
            // instance, so `Cleanup` is needed to detach it.
            this.knittingElementHost.KnittingElement.Changed += this.OnKnittingElementChanged;

            this.knittingElementHost.KnittingElement.MetaData.Changed += this.OnMetaDataOnChanged;
        }

        public override DataColor Color
        {
            get { return this.KnittingElement.MetaData.Color; }
        }


        /// <summary>
        /// Has no setter or initializer, so it always reads false.
        /// </summary>
        public override bool IsM1Substitute { get; }

        public override bool IsFirmware
        {
            get { return this.KnittingElement.MetaData.IsFirmware; }
        }

        public override string FilePath
        {
            get { return this.KnittingElement.MetaData.FilePath; }
        }

        public override bool IsChecked
        {
            get { return this.KnittingElement.MetaData.IsChecked; }
        }

        /// <summary>
        /// Local elements never report a needle action.
        /// </summary>
        public override bool IsNeedleAction
        {
            get { return false; }
        }

        public override bool IsUsed
        {
            get { return this.KnittingElement.MetaData.IsUsed; }
        }

        public override bool IsValid
        {
            get { return this.KnittingElement.MetaData.IsValid; }
        }

        /// <summary>
        /// Builds a new `UnionKeyOrId` from `MetaData.Key` on every read.
        /// </summary>
        public override UnionKeyOrId KeyOrId
        {
            get { return new UnionKeyOrId(this.KnittingElement.MetaData.Key); }
        }

        public override IKnittingElementData KnittingElement
        {
            get { return this.knittingElementHost.KnittingElement; }
        }

        public override IKnittingElementHost KnittingElementHost
        {
            get { return this.knittingElementHost; }
        }

        public override KnittingElementSubTypes KnittingElementSubType
        {
            get { return this.KnittingElement.KnittingElementSubType; }
        }

        public override KnittingElementTypes KnittingElementType
        {
            get { return this.KnittingElement.KnittingElementType; }
        }

        /// <summary>
        /// The setter compares against the current metadata name, so assigning the same name writes
        /// nothing and raises no notification.
        /// </summary>
        public override string Name
        {
            get { return this.KnittingElement.MetaData.Name; }

            set
            {
                if (this.Name != value)
                {
                    this.KnittingElement.MetaData.Name = value;

                    this.OnAutoPropertyChanged();
                }
            }
        }

        public override Guid ActiveRegionId
        {
            get { return this.KnittingElement.MetaData.ActiveRegionId; }

            set
            {
                // `ActiveRegionViewModel` is derived from this id, so it is notified along with
                // the id.
                if (this.ActiveRegionId != value)
                {
                    this.KnittingElement.MetaData.ActiveRegionId = value;

                    this.OnPropertyChanged(() => this.ActiveRegionViewModel);

                    this.OnAutoPropertyChanged();
                }
            }
        }

        public override ShapeFlags ActiveShapeFlags
        {
            get { return this.KnittingElement.MetaData.ActiveShapeFlags; }

            set
            {
                if (this.ActiveShapeFlags != value)
                {
                    this.KnittingElement.MetaData.ActiveShapeFlags = value;

                    this.OnAutoPropertyChanged();
                }
            }
        }

        public override IKnittingElementFolderViewModel ParentFolder
        {
            get { return this.parentFolderViewModel; }

            set
            {
                if (this.ParentFolder != value)
                {
                    // The cast requires `value` to be a `KnittingElementFolderViewModel` or null;
                    // any other `IKnittingElementFolderViewModel` throws `InvalidCastException`
                    // here.
                    this.parentFolderViewModel = (KnittingElementFolderViewModel)value;

                    this.OnAutoPropertyChanged();
                }
            }
        }

        public override ImageSource ThumbnailImage
        {
            get { return this.KnittingElement.MetaData.ThumbnailImage; }
        }

        /// <summary>
        /// Detaches the two handlers added in the constructor. Child view models are cleaned only
        /// if they were built, since the list stays null until first read.
        /// </summary>
        public override void Cleanup()
        {
            this.knittingElementHost.KnittingElement.Changed -= this.OnKnittingElementChanged;
            this.knittingElementHost.KnittingElement.MetaData.Changed -= this.OnMetaDataOnChanged;

            this.knittingElementRegionViewModels?.ForEach(itm => itm.Cleanup());
        }

        /// <summary>
        /// `Name` is re-notified in addition to the base class's `Translation`.
        /// </summary>
        public override void OnLanguageChanged()
        {
            this.OnPropertyChanged(() => this.Name);
            base.OnLanguageChanged();
        }

        /// <summary>
        /// Projects each state region's `RegionName` into a new list on every read, keeping
        /// duplicates and order.
        /// </summary>
        internal override System.Collections.Generic.IEnumerable<SourceRegion> Regions
        {
            get
            {
                return this.KnittingElement.StateData.Regions.Select(region => region.RegionName).ToList();
            }
        }

        /// <summary>
        /// Assigns through the `ParentFolder` setter, so the same cast and change notification
        /// apply.
        /// </summary>
        public void UpdateParentFolder(LocalKnittingElementFolderViewModel newFolder)
        {
            this.ParentFolder = newFolder;
        }

        #region Event-Handling

        /// <summary>
        /// Handles only the `PropertyChanged` kind, reading `e.Value` as a property kind. For a
        /// type change the owner is told first, then bindings are notified. Other kinds and other
        /// properties are ignored.
        /// </summary>
        private void OnKnittingElementChanged(object sender, KnittingElementDataChangedEvent e)
        {
            if (e.Kind == KnittingElementDataChangedEvent.ChangeKind.PropertyChanged)
            {
                switch ((KnittingElementDataChangedEvent.KnittingElementPropertyKind)e.Value)
                {
                    case KnittingElementDataChangedEvent.KnittingElementPropertyKind.KnittingElementType:

                        this.knittingElementViewModel.ChangeKnittingElementType(this);

                        this.OnPropertyChanged(() => this.KnittingElementType);

                        break;
                    case KnittingElementDataChangedEvent.KnittingElementPropertyKind.KnittingElementSubType:

                        this.OnPropertyChanged(() => this.KnittingElementSubType);

                        break;
                }
            }
        }

        /// <summary>
        /// Without a UI dispatcher the event is dropped entirely: no property notifications are
        /// raised and the owner is not told.
        /// </summary>
        private void OnMetaDataOnChanged(object sender, MetaDataChangedEvent e)
        {
            var dispatcher = ApplicationSettings.UIDispatcher;

            if (dispatcher == null)
            {
                return;
            }

            if (dispatcher.CheckAccess())
            {
                // Metadata that is not `IKnittingElementMetaData` raises no property
                // notifications, but the owner is still notified below.
                var knittingElementMetaData = e.MetaData as IKnittingElementMetaData;

                if (knittingElementMetaData != null)
                {
                    // Each check is independent, so one event can raise several notifications if
                    // `e.Value` matches more than one property.
                    if (e.Value.IsProperty(() => knittingElementMetaData.Thumbnail))
                    {
                        this.OnPropertyChanged(() => this.ThumbnailImage);
                    }

                    if (e.Value.IsProperty(() => knittingElementMetaData.IsUsed))
                    {
                        this.OnPropertyChanged(() => this.IsUsed);
                    }

                    if (e.Value.IsProperty(() => knittingElementMetaData.Color))
                    {
                        this.OnPropertyChanged(() => this.Color);
                    }

                    if (e.Value.IsProperty(() => knittingElementMetaData.Name))
                    {
                        this.OnPropertyChanged(() => this.Name);
                    }

                    if (e.Value.IsProperty(() => knittingElementMetaData.IsChecked))
                    {
                        this.OnPropertyChanged(() => this.IsChecked);
                    }

                    if (e.Value.IsProperty(() => knittingElementMetaData.IsValid))
                    {
                        this.OnPropertyChanged(() => this.IsValid);
                    }

                    if (e.Value.IsProperty(() => knittingElementMetaData.FilePath))
                    {
                        this.OnPropertyChanged(() => this.FilePath);
                    }

                    // `ActiveRegionViewModel` depends on this id, so it is re-notified too.
                    if (e.Value.IsProperty(() => knittingElementMetaData.ActiveRegionId))
                    {
                        this.OnPropertyChanged(() => this.ActiveRegionId);

                        this.OnPropertyChanged(() => this.ActiveRegionViewModel);
                    }

                    if(e.Value.IsProperty(() => knittingElementMetaData.ActiveShapeFlags))
                    {
                        this.OnPropertyChanged(() => this.ActiveShapeFlags);
                    }
                }
            }
            else
            {
                // Re-enters this handler on the UI thread so PropertyChanged is raised where
                // bindings live; the re-entered call notifies the owner.
                dispatcher.BeginInvoke(new Action(() =>
                {
                    this.OnMetaDataOnChanged(sender, e);
                }));

                return;
            }

            // Runs only on the UI thread, so the owner sees each event once.
            this.knittingElementViewModel.MetaDataChanged(this, e);
        }

        #endregion

    }
}
