/*
 * Presents one knitting element's metadata and state data to a WPF properties editor, reading and
 * writing through the shared fields knittingElement and keMetaData. The region colour properties
 * look regions up by SourceRegion name in the state data, and the two selector controllers write
 * their picked element ids back into the metadata. The thumbnail is built lazily, cached in
 * bitmapSource, cleared whenever the element or image source changes, and copied into a child
 * ThumbnailViewModel. Messages from the event aggregator refresh size-dependent values for the
 * matching state data, and Cleanup undoes the subscriptions made in the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Microsoft.Win32;

using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Technic;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary />
    [HelpTopic( HelpTopicId.Control_KnittingElementProperties )]
    public class KnittingElementPropertiesViewModel 
        : ViewModelBase, IEventAggregatorConsumer<Data.PatternData.Pattern.StateDataChangedMessage>
    {
        /// <summary>
        /// Cached thumbnail; null means the next read of Thumbnail rebuilds it through
        /// UpdateThumbnail.
        /// </summary>
        private BitmapSource bitmapSource;
        /// <summary>
        /// Always the MetaData of knittingElement, captured in the constructor and in the
        /// KnittingElement setter; most members treat null here as "no element data" and fall back
        /// to defaults.
        /// </summary>
        private IKnittingElementMetaData keMetaData;
        private IKnittingElementData knittingElement;
        private ThumbnailViewModel thumbnailViewModel;

        /// <summary>
        /// Display entries for the fabric type choice, rebuilt in place by InitFabricTypeNames so
        /// the exposed enumerable keeps the same instance.
        /// </summary>
        private readonly List<ObjectToText<FabricType>> fabricTypeNames = new List<ObjectToText<FabricType>>();
        /// <summary>
        /// Selects the element stored as KnittingElementRackedBeds;
        /// OnKnittingElementSelectionChanged writes its choice into the metadata.
        /// </summary>
        private readonly KnittingElementSelectorController knitRackedBedsKeController = new KnittingElementSelectorController();
        /// <summary>
        /// Selects the element stored as KnittingElementTechnic1x1, handled by the same selection
        /// callback.
        /// </summary>
        private readonly KnittingElementSelectorController technic1X1KeController = new KnittingElementSelectorController();

        /// <summary />
        public KnittingElementPropertiesViewModel( IKnittingElementData value )
        {
            // The argument is dereferenced on the next line, so a null element throws here.
            knittingElement = value;
            keMetaData = knittingElement.MetaData;

            // Creates the child thumbnail view model and the first thumbnail, before the commands
            // below exist, so the child's command properties start out null.
            UpdateThumbnailViewModel();

            // Subscribes to StateDataChangedMessage; Cleanup must unsubscribe.
            EventAggregator.Subscribe( this );

            // Selection callbacks are wired only at run time, not in the designer.
            if ( !IsDesignMode )
            {
                technic1X1KeController.SelectionChanged += OnKnittingElementSelectionChanged;
                knitRackedBedsKeController.SelectionChanged += OnKnittingElementSelectionChanged;
            }

            ThumbnailBrowseCommand = new ActionCommand( OnThumbnailBrowse );
            ThumbnailRefreshCommand = new ActionCommand( OnThumbnailRefresh );
            ColorBrowseCommand = new ActionCommand( OnColorBrowseCommandExecute );
            ResetColorCommand = new ActionCommand( OnResetColorCommandExecute );
            RegionColorBrowseCommand = new ActionCommand<SourceRegion>( OnRegionColorBrowseCommandExecute );
            ResetRegionColorCommand = new ActionCommand<SourceRegion>( OnResetRegionColorCommandExecute );

            // The child was built before these commands were created, so they are assigned again
            // here to replace the null values it captured.
            ThumbnailViewModel.ThumbnailRefreshCommand = ThumbnailRefreshCommand;
            ThumbnailViewModel.ThumbnailBrowseCommand = ThumbnailBrowseCommand;

            // Fills the fabric type list; OnLanguageChanged rebuilds it after a language switch.
            InitFabricTypeNames();
        }

        /// <summary />
        public ActionCommand ResetColorCommand { get; }

        /// <summary />
        public Color AllNeedleMirroredRegionColor
        {
            // Reads the colour of the RegionStandardRight region, falling back to Transparent when
            // the element has no such region.
            get => knittingElement.StateData.Regions
                               .FirstOrDefault( itm => itm.RegionName == SourceRegion.RegionStandardRight )
                               ?.Color.Color ?? Colors.Transparent;

            set
            {
                // Compares against the current region colour so an unchanged value raises no
                // notification.
                if ( AllNeedleMirroredRegionColor != value )
                {
                    IKnittingElementRegionData region = knittingElement.StateData.Regions
                                                                   .FirstOrDefault( itm => itm.RegionName == SourceRegion.RegionStandardRight );

                    // Without the region nothing is stored but the notification still fires, so a
                    // binding re-reads Transparent; e.g. setting Red on an element lacking the
                    // region shows Transparent again.
                    if ( region != null )
                    {
                        region.Color = new DataColor( value );
                    }

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary />
        public Color AllNeedleRegionColor
        {
            // Same lookup as AllNeedleMirroredRegionColor, but for the RegionStandardLeft region.
            get => knittingElement.StateData.Regions.FirstOrDefault( itm => itm.RegionName == SourceRegion.RegionStandardLeft )?.Color.Color ?? Colors.Transparent;

            set
            {
                if ( AllNeedleRegionColor != value )
                {
                    IKnittingElementRegionData region = knittingElement.StateData.Regions.FirstOrDefault( itm => itm.RegionName == SourceRegion.RegionStandardLeft );

                    if ( region != null )
                    {
                        region.Color = new DataColor( value );
                    }

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Indicates whether a KEmay be mirrored to the right.
        /// </summary>
        public bool CanMirrorToRight
        {
            // False when there is no metadata; the setter then ignores the value and raises no
            // change.
            get => keMetaData != null && keMetaData.CanMirrorToRight;

            set
            {
                if ( keMetaData != null )
                {
                    keMetaData.CanMirrorToRight = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary />
        public ActionCommand<SourceRegion> RegionColorBrowseCommand { get; }

        /// <summary />
        public ActionCommand ColorBrowseCommand { get; }

        /// <summary />
        public int ColumnSpanControlDataProperties => 3;

        /// <summary />
        public string Description
        {
            // Substitutes a translated hint text when the stored description is null or empty, so
            // the box is never blank.
            get => string.IsNullOrEmpty( keMetaData?.Description ) ? Translation["CommentKEXPropsDiaTextBoxTip"].ToString() : keMetaData.Description;

            set
            {
                if ( keMetaData != null )
                {
                    keMetaData.Description = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary />
        public int DesignRows => knittingElement.StateData.Rows.Last().GetOrDefault<IControlDataRowNumberVisual>( ControlDataKind.RowNumberVisual ).Number;

        /// <summary />
        public IEnumerable<ObjectToText<FabricType>> FabricTypeNames => fabricTypeNames;

        /// <summary />
        public bool Has1x1TechnicMirroredRegion => knittingElement.StateData.Regions.Any( itm => itm.RegionName == SourceRegion.Region1x1L1Right );

        /// <summary />
        public bool Has1x1TechnicRegion => knittingElement.StateData.Regions.Any( itm => itm.RegionName == SourceRegion.Region1x1L1Left );

        /// <summary />
        public bool HasAllNeedleMirroredRegion => knittingElement.StateData.Regions.Any( itm => itm.RegionName == SourceRegion.RegionStandardRight );

        /// <summary />
        public bool HasAllNeedleRegion => knittingElement.StateData.Regions.Any( itm => itm.RegionName == SourceRegion.RegionStandardLeft );

        /// <summary/>
        public string Id => keMetaData != null ? knittingElement.MetaData.Id.ToString().ToUpper() : string.Empty;

        /// <summary/>
        public bool IsAttribCombineCastOffAndTransfer
        {
            get => keMetaData != null && keMetaData.IsAttribCombineCastOffAndTransfer;
            set
            {
                if ( keMetaData != null )
                {
                    keMetaData.IsAttribCombineCastOffAndTransfer = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary/>
        public bool IsAttribKwNoMoveOverLayers
        {
            // The null-conditional repeats the null check; the result is true only for non-null
            // metadata with the flag set.
            get => keMetaData != null && keMetaData?.IsAttribKwNoMoveOverLayers == true;
            set
            {
                if ( keMetaData != null )
                {
                    keMetaData.IsAttribKwNoMoveOverLayers = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary/>
        public bool IsAttribKwNoMoveOverLayersEnabled => keMetaData?.FabricType == FabricType.Kw;

        /// <summary/>
        public bool IsAttribKwTransferLayerSeparation
        {
            get => keMetaData != null && keMetaData.IsAttribKwTransferLayerSeparation;
            set
            {
                if ( keMetaData != null )
                {
                    keMetaData.IsAttribKwTransferLayerSeparation = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary/>
        public bool IsAttribKwTransferLayerSeparationEnabled => keMetaData?.FabricType == FabricType.Kw;

        /// <summary/>
        public bool IsAttribTransferSurrounding
        {
            get => keMetaData != null && keMetaData.IsAttribTransferSurrounding;
            set
            {
                if ( keMetaData != null )
                {
                    keMetaData.IsAttribTransferSurrounding = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary />
        public bool IsAttributeTransfer1X1
        {
            get => keMetaData != null && keMetaData.IsAttribTransfer1x1;

            set
            {
                if ( keMetaData != null )
                {
                    keMetaData.IsAttribTransfer1x1 = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary />
        public bool IsFirmware
        {
            get => keMetaData != null && keMetaData.IsFirmware;

            set
            {
                if ( keMetaData != null )
                {
                    keMetaData.IsFirmware = value;
                    OnAutoPropertyChanged();
                    // Pushes the new firmware flag into the child thumbnail view model.
                    UpdateThumbnailViewModel();
                }
            }
        }

        /// <summary />
        public bool IsFirmwareCheckboxVisible => AccessSecurity.IsRightGranted( SecurityRights.KnittingElementEditAllKnittingElements );

        /// <summary />
        public bool IsFromDb => keMetaData != null && keMetaData.IsFromDb;

        /// <summary />
        public bool IsMultiGaugeModule
        {
            // True only when the sub-type is MultiGauge.
            get => KnittingElement.KnittingElementSubType == KnittingElementSubTypes.MultiGauge;

            set
            {
                // Only drawing modules accept the change; for any other type the sub-type stays as
                // it was.
                if ( KnittingElementType == KnittingElementTypes.DrawingModule )
                {
                    KnittingElement.KnittingElementSubType = value ? KnittingElementSubTypes.MultiGauge : KnittingElementSubTypes.Undefined;
                }

                // Raised in every case, so a checkbox that could not change its value re-reads the
                // unchanged state.
                OnAutoPropertyChanged();
            }
        }

        /// <summary />
        public bool IsShowKnittingElementGuids => AccessSecurity.IsRightGranted( SecurityRights.ShowKnittingElementGuids );

        /// <summary />
        public bool IsSupportedInV1 => false;

        /// <summary />
        public BitmapSource KeDropImage => ImageLibrary.LoadVectorGraphic( "KnittingElementDrop16", false ).CreateBitmap( 16, 16 );

        /// <summary />
        public KnittingElementSelectorController KnitRackedBedsKeController => knitRackedBedsKeController;

        /// <summary />
        public IKnittingElementData KnittingElement
        {
            get => knittingElement;

            set
            {
                // Swaps in a new element: metadata is recaptured and the cached thumbnail dropped
                // so the next read regenerates it.
                knittingElement = value;
                keMetaData = knittingElement.MetaData;
                bitmapSource = null;

                // An empty property name tells WPF bindings that all properties changed.
                OnPropertyChanged( string.Empty );
                UpdateThumbnailViewModel();
                // Init runs last, loading the new metadata's linked element ids into the selector
                // controllers.
                Init();
            }
        }

        /// <summary />
        public KnittingElementSubTypes KnittingElementSubType
        {
            get => knittingElement.KnittingElementSubType;
            set => knittingElement.KnittingElementSubType = value;
        }

        /// <summary />
        public IReadOnlyList<IKnittingElementSubTypesItemViewModel> KnittingElementSubTypesItems
        {
            get
            {
                // include JC sub-types in KE-Subtype selection
                if ( knittingElement.KnittingElementType == KnittingElementTypes.JacquardElement )
                {
                    // Jacquard elements get the jacquard sub-type list from the factory unchanged.
                    return ViewModel.Factory.GetKnittingElementSubTypesViewModel().JacquardTypes;
                }

                // excluding section
                List<IKnittingElementSubTypesItemViewModel> kpllst = new List<IKnittingElementSubTypesItemViewModel>();
                // Other element types get the Undefined entry followed by the technic sub-types,
                // in a new list built on each read.
                kpllst.Add( ViewModel.Factory.GetKnittingElementSubTypesViewModel()
                                .Items.FirstOrDefault( itm => itm.Value == KnittingElementSubTypes.Undefined ) );
                kpllst.AddRange( ViewModel.Factory.GetKnittingElementSubTypesViewModel().TechnicTypes );

                // hides firmware
                if ( !AccessSecurity.IsRightGranted( SecurityRights.KnittingElementEditAllKnittingElements ) )
                {
                    IKnittingElementSubTypesItemViewModel foundItm =
                        kpllst.FirstOrDefault( itm => itm.Value == KnittingElementSubTypes.FirmwareModule );
                    if ( foundItm != null )
                    {
                        kpllst.Remove( foundItm );
                    }
                }

                return kpllst;
            }
        }

        /// <summary>
        /// Gets or sets the Knitting Element type.
        /// </summary>
        /// <value>Knitting Element type.</value>
        /// <remarks>Made it Property, or it is not updated from UI.</remarks>
        public KnittingElementTypes KnittingElementType
        {
            get => KnittingElement.KnittingElementType;
            set
            {
                // After the type changes, an IKECheck instance from dependency injection checks
                // the element with false passed to Check.
                KnittingElement.KnittingElementType = value;

                IKECheck check = DependencyInjectionFactory.GetInstance<IKECheck>();
                check.KnittingElement = KnittingElement;
                check.Check( false );

                // The sub-type list is announced before the selected sub-type, so the list is
                // refreshed before the selected value is read again.
                OnPropertyChanged( () => KnittingElementSubTypesItems );
                OnPropertyChanged( () => KnittingElementSubType );

                OnAutoPropertyChanged();
            }
        }

        /// <summary />
        public IList<IKnittingElementTypesItemViewModel> KnittingElementTypesItems =>
            ViewModel.Factory.GetKnittingElementTypesViewModel().Items.Where( itm => itm.Value != KnittingElementTypes.Undefined ).ToList();

        /// <summary />
        public string Name
        {
            get
            {
                // Shows "-" when there is no metadata.
                string retVal = "-";
                if ( keMetaData != null )
                {
                    retVal = knittingElement.MetaData.Name;
                    // With the ShowKnittingElementGuids right the name is extended, e.g. "Rib
                    // (GUID in upper case)  |  KeKey: key".
                    if ( AccessSecurity.IsRightGranted( SecurityRights.ShowKnittingElementGuids ) )
                    {
                        retVal = retVal + " (" + knittingElement.MetaData.Id.ToString().ToUpper() + ")";
                        retVal += string.Format( "  |  KeKey: {0}", knittingElement.MetaData.Key.Key );
                    } 
                }

                return retVal;
            }
        }

        /// <summary />
        public int Needles => keMetaData != null ? knittingElement.StateData.NrOfNeedles : 0;

        /// <summary />
        public Color Region1x1TechnicColor
        {
            // Region1x1TechnicColor and its mirrored twin follow the same pattern as the
            // all-needle colours, for the Region1x1L1Left and Region1x1L1Right regions.
            get => knittingElement.StateData.Regions.FirstOrDefault( itm => itm.RegionName == SourceRegion.Region1x1L1Left )?.Color.Color ??
                   Colors.Transparent;

            set
            {
                if ( Region1x1TechnicColor != value )
                {
                    IKnittingElementRegionData region =
                        knittingElement.StateData.Regions.FirstOrDefault( itm => itm.RegionName == SourceRegion.Region1x1L1Left );

                    if ( region != null )
                    {
                        region.Color = new DataColor( value );
                    }

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary />
        public Color Region1x1TechnicMirroredColor
        {
            get => knittingElement.StateData.Regions.FirstOrDefault( itm => itm.RegionName == SourceRegion.Region1x1L1Right )
                               ?.Color.Color ?? Colors.Transparent;

            set
            {
                if ( Region1x1TechnicMirroredColor != value )
                {
                    IKnittingElementRegionData region =
                        knittingElement.StateData.Regions.FirstOrDefault( itm => itm.RegionName == SourceRegion.Region1x1L1Right );

                    if ( region != null )
                    {
                        region.Color = new DataColor( value );
                    }

                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary />
        public ActionCommand<SourceRegion> ResetRegionColorCommand { get; }

        /// <summary />
        public FabricType SelectedFabricType
        {
            get => knittingElement.MetaData.FabricType;
            set
            {
                // Writes only on a real change, then refreshes the two Kw-only enable flags that
                // depend on the fabric type.
                if ( knittingElement.MetaData.FabricType != value )
                {
                    knittingElement.MetaData.FabricType = value;
                    OnAutoPropertyChanged();
                    OnPropertyChanged( () => IsAttribKwNoMoveOverLayersEnabled );
                    OnPropertyChanged( () => IsAttribKwTransferLayerSeparationEnabled );
                }
            }
        }

        /// <summary />
        public KnittingElementSelectorController Technic1X1KeController => technic1X1KeController;

        /// <summary />
        public int TechnicRows => keMetaData != null ? knittingElement.StateData.TechnicalRows.Count() : 0;

        /// <summary />
        public ImageSource Thumbnail
        {
            get
            {
                if ( keMetaData != null )
                {
                    // Builds the thumbnail lazily on first read or after the cache was cleared.
                    if ( bitmapSource == null )
                    {
                        UpdateThumbnail();
                    }

                    return bitmapSource;
                }

                // No metadata means no image.
                return null;
            }
        }

        /// <summary />
        public ActionCommand ThumbnailBrowseCommand { get; }

        /// <summary />
        public Visibility ThumbnailBrowseVisibility => keMetaData != null && keMetaData.IsFirmware ? Visibility.Visible : Visibility.Hidden;

        /// <summary />
        public ActionCommand ThumbnailRefreshCommand { get; }

        /// <summary />
        public ThumbnailViewModel ThumbnailViewModel
        {
            get
            {
                // Created once on first access; UpdateThumbnailViewModel later refreshes its
                // values rather than replacing it.
                if ( thumbnailViewModel == null )
                {
                    thumbnailViewModel = new ThumbnailViewModel
                    {
                        Thumbnail = Thumbnail,
                        IsFirmware = IsFirmware,
                        IsFromDb = IsFromDb,
                        ThumbnailRefreshCommand = ThumbnailRefreshCommand,
                        ThumbnailBrowseCommand = ThumbnailBrowseCommand
                    };
                }

                return thumbnailViewModel;
            }
        }

        /// <summary />
        public void Handle( Data.PatternData.Pattern.StateDataChangedMessage e )
        {
            // Messages about any other state data object are ignored.
            if ( knittingElement.StateData != e.StateData )
            {
                return;
            }

            // Only a size change affects the row and needle counts, so other change kinds raise
            // nothing.
            if ( e.Kind.HasFlag( Data.PatternData.Pattern.StateDataChangedMessage.ChangeKind.SizeChanged ) )
            {
                OnPropertyChanged( () => DesignRows );
                OnPropertyChanged( () => TechnicRows );
                OnPropertyChanged( () => Needles );
            }
        }

        /// <summary />
        public override void Cleanup()
        {
            // Deregister from mvvm services
            EventAggregator.Unsubscribe( this );

            // Detaches the callbacks added in the constructor before each controller is cleaned
            // up.
            technic1X1KeController.SelectionChanged -= OnKnittingElementSelectionChanged;
            technic1X1KeController.Cleanup();

            knitRackedBedsKeController.SelectionChanged -= OnKnittingElementSelectionChanged;
            knitRackedBedsKeController.Cleanup();

            base.Cleanup();
        }

        private void OnColorBrowseCommandExecute()
        {
            if ( keMetaData != null )
            {
                // A fresh dialog from dependency injection, seeded with the element's current
                // colour.
                IColorSelectionDialog dialog = DependencyInjectionFactory.GetInstance<IColorSelectionDialog>();
                dialog.SelectedColor = knittingElement.MetaData.Color;

                dialog.DoModal( Application.Current.MainWindow );

                // Only OK stores the chosen colour; any other exit leaves the metadata untouched.
                if ( dialog.ExitState == DialogExitState.OK )
                {
                    knittingElement.MetaData.Color = new DataColor( dialog.SelectedColor );
                    OnPropertyChanged( () => KnittingElementColor );
                }

                // Cleanup runs whatever the exit state was.
                dialog.Cleanup();
            }
        }

        /// <summary />
        public Color KnittingElementColor => knittingElement.MetaData.Color.Color;

        private void OnRegionColorBrowseCommandExecute( SourceRegion parameter )
        {
            if ( keMetaData != null )
            {
                var dialog = DependencyInjectionFactory.GetInstance<IColorSelectionDialog>();
                // The region named by the parameter must exist, as First throws when no region
                // matches.
                dialog.SelectedColor = knittingElement.StateData.Regions.First( itm => itm.RegionName == parameter )?.Color.Color ?? Colors.Gray;

                dialog.DoModal( Application.Current.MainWindow );

                if ( dialog.ExitState == DialogExitState.OK )
                {
                    // Any of the four regions may have changed, so all four colour properties are
                    // raised.
                    knittingElement.StateData.Regions.First( itm => itm.RegionName == parameter ).Color = new DataColor( dialog.SelectedColor );
                    OnPropertyChanged( () => AllNeedleRegionColor );
                    OnPropertyChanged( () => AllNeedleMirroredRegionColor );
                    OnPropertyChanged( () => Region1x1TechnicColor );
                    OnPropertyChanged( () => Region1x1TechnicMirroredColor );
                }

                dialog.Cleanup();
            }
        }

        /// <summary>
        /// Language changed.
        /// </summary>
        public override void OnLanguageChanged()
        {
            // Rebuilds the element type captions from the shared translation manager, each paired
            // with its resource key, so the type names follow the new language.
            Translation["DrawingModule"] = new ResourceString( TranslationManager.Translation["DrawingModTypeKEXPropsDiaTextBoxDropdown"].ToString(),
                "CommonText.DrawingModTypeKEXPropsDiaTextBoxDropdown" );
            Translation["TechnicModule"] = new ResourceString( TranslationManager.Translation["TmTypeKEXPropsDiaTextBoxDropdown"].ToString(),
                "CommonText.TmTypeKEXPropsDiaTextBoxDropdown" );
            Translation["StartElement"] = new ResourceString( TranslationManager.Translation["StartETypeKEXPropsDiaTextBoxDropdown"].ToString(),
                "CommonText.StartETypeKEXPropsDiaTextBoxDropdown" );
            Translation["ColorArrangement"] = new ResourceString( TranslationManager.Translation["CAKETypeKEXPropsDiaTextBoxDropdown"].ToString(),
                "CommonText.CAKETypeKEXPropsDiaTextBoxDropdown" );
            Translation["ModuleArrangement"] = new ResourceString( TranslationManager.Translation["MaTypeKEXPropsDiaTextBoxDropdown"].ToString(),
                "CommonText.MaTypeKEXPropsDiaTextBoxDropdown" );

            // Fabric type captions are rebuilt in the new language as well.
            InitFabricTypeNames();

            base.OnLanguageChanged();
        }

        private void OnResetRegionColorCommandExecute( SourceRegion parameter )
        {
            if ( keMetaData != null )
            {
                // Restores the region's colour derived from its Id; First throws if no region has
                // this name.
                IKnittingElementRegionData elementRegionData = knittingElement.StateData.Regions.First( itm => itm.RegionName == parameter );

                elementRegionData.Color = elementRegionData.Id.ToColor();

                OnPropertyChanged( () => AllNeedleRegionColor );
                OnPropertyChanged( () => AllNeedleMirroredRegionColor );
                OnPropertyChanged( () => Region1x1TechnicColor );
                OnPropertyChanged( () => Region1x1TechnicMirroredColor );
            }
        }

        private void OnResetColorCommandExecute()
        {
            if ( keMetaData != null )
            {
                // Resets the element colour to the value derived from the element's Id.
                knittingElement.MetaData.Color = knittingElement.MetaData.Id.ToColor();
                OnPropertyChanged( () => KnittingElementColor );
            }
        }

        /// <summary>
        /// Updates thumbnail and refreshes the GUI.
        /// </summary>
        public void UpdateThumbnail()
        {
            // Needs non-null metadata. A thumbnail that is not fixed is regenerated from the state
            // data; a fixed one uses the stored image.
            if ( !keMetaData.IsThumbnailFixed )
            {
                // Both sides are at least 299 pixels; e.g. 120 needles by 450 rows gives a 299 by
                // 450 image, while 300 needles stays 300.
                int wImg = knittingElement.StateData.NrOfNeedles < 300 ? 299 : knittingElement.StateData.NrOfNeedles;
                int hImg = knittingElement.StateData.NrOfRows < 300 ? 299 : knittingElement.StateData.NrOfRows;

                bitmapSource = knittingElement.StateData.CreateThumbnail( new Dimension<int>(wImg, hImg) );
            }
            else
            {
                // The stored image must be a BitmapSource, or the cast throws
                // InvalidCastException.
                bitmapSource = (BitmapSource)keMetaData.ThumbnailImage;
            }

            OnPropertyChanged( () => Thumbnail );
            // bitmapSource is already set, so reading Thumbnail inside this call returns the cache
            // instead of rebuilding.
            UpdateThumbnailViewModel();
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        protected void Init()
        {
            // Only non-empty GUIDs are loaded, so with an empty id the controller keeps its
            // previous selection.
            if ( keMetaData.KnittingElementTechnic1x1 != Guid.Empty &&
                 keMetaData.KnittingElementTechnic1x1 !=
                 Guid.Empty )
            {
                technic1X1KeController.KeyOrId = keMetaData.KnittingElementTechnic1x1;
            }

            if ( keMetaData.KnittingElementRackedBeds != Guid.Empty &&
                 keMetaData.KnittingElementRackedBeds !=
                 Guid.Empty )
            {
                knitRackedBedsKeController.KeyOrId = keMetaData.KnittingElementRackedBeds;
            }
        }

        /// <summary>
        /// Handles knitting element selection changed events.
        /// </summary>
        /// <param name="sender">Sends.</param>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnKnittingElementSelectionChanged( object sender, UnionKeyOrId? e )
        {
            // Reads the controller's own KeyOrId rather than the event argument and stores only
            // its Id; a null selection leaves the stored id unchanged.
            if ( sender == technic1X1KeController && technic1X1KeController.KeyOrId != null )
            {
                keMetaData.KnittingElementTechnic1x1 = technic1X1KeController.KeyOrId.Value.Id;
            }
            else if ( sender == knitRackedBedsKeController && knitRackedBedsKeController.KeyOrId != null )
            {
                keMetaData.KnittingElementRackedBeds = knitRackedBedsKeController.KeyOrId.Value.Id;
            }
        }

        private void InitFabricTypeNames()
        {
            // Clearing first keeps repeated calls from duplicating the two entries.
            fabricTypeNames.Clear();
            fabricTypeNames.Add( new ObjectToText<FabricType>( Translation["FabricTypeFullyFashion"].ToString(), FabricType.FullyFashion ) );
            fabricTypeNames.Add( new ObjectToText<FabricType>( Translation["FabricTypeKw"].ToString(), FabricType.Kw ) );
        }

        private void OnThumbnailBrowse()
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = TranslationManager.Translation["Properties_Pictures"]
                         + " (*.bmp; *.gif; *.exif; *.jpg; *.png; *.tif)|*.bmp; *.gif; *.exif; *.jpg; *.png; *.tif||"
            };

            // ShowDialog returns a nullable bool, so only an explicit true counts as a chosen
            // file.
            bool? result = dialog.ShowDialog();

            if ( result != null && result.Value )
            {
                try
                {
                    // Loads the file scaled to 64 by 64 and encodes it as an interlaced PNG in
                    // memory.
                    BitmapSource source = BitmapSourceExtension.LoadSizedImage( dialog.FileName, 64, 64 );
                    PngBitmapEncoder encoder = new PngBitmapEncoder { Interlace = PngInterlaceOption.On };
                    encoder.Frames.Add( BitmapFrame.Create( source ) );

                    using ( MemoryStream m = new MemoryStream() )
                    {
                        encoder.Save( m );

                        // The PNG bytes become the stored thumbnail, and the fixed flag makes
                        // UpdateThumbnail use them instead of rendering from state data.
                        keMetaData.Thumbnail = m.ToArray();
                        keMetaData.IsThumbnailFixed = true;
                    }

                    // Clearing the cache makes the next Thumbnail read load the new image.
                    bitmapSource = null;
                    OnPropertyChanged( () => Thumbnail );
                    UpdateThumbnailViewModel();
                }
                catch ( NotSupportedException )
                {
                    EventAggregator.Publish( new MessageBoxMessage
                    {
                        Title = Translation["NotSupportedImageFormatImageImportMessage"].ToString(),
                        Text = Translation["ImageImport_MessageBoxText_NotSupportedImageFormat"].ToString(),
                        Image = MessageBoxMessageImage.Information
                    }, false, nameof( OnThumbnailBrowse ) );
                }
            }
        }

        private void OnThumbnailRefresh()
        {
            if ( keMetaData != null )
            {
                // Unfixing the thumbnail makes UpdateThumbnail render it from the state data
                // again.
                keMetaData.IsThumbnailFixed = false;
            }

            UpdateThumbnail();
        }

        private void UpdateThumbnailViewModel()
        {
            // Reading Thumbnail here may rebuild the image if the cache was cleared.
            ThumbnailViewModel.Thumbnail = Thumbnail;
            ThumbnailViewModel.IsFirmware = IsFirmware;
            ThumbnailViewModel.IsFromDb = IsFromDb;
        }
    }
}
