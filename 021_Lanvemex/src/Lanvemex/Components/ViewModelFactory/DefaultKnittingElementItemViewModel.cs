namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Collections.Generic;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.UI;
    using Lanvemex.Components.Data;

    /// <summary>
    /// This class is used to show the Model in the UI
    /// </summary>
    public class DefaultKnittingElementItemViewModel : BindingBase, IKnittingElementItemViewModel
    {
        /// <summary>
        /// Holds the name
        /// </summary>
        private string name;
        
        /// <summary>
        /// Holds the color
        /// </summary>
        private DataColor color;
        
        /// <summary>
        /// Holds the value indicating whether this element is a form module
        /// </summary>
        private bool isFormModule;
        
        /// <summary>
        /// Holds the file path
        /// </summary>
        private string filePath;
        
        /// <summary>
        /// Indicates if automatic knitting technology selection is possible
        /// </summary>
        private bool isAutoTechnologyPossible;
        
        /// <summary>
        /// Indicates whether this element is checked or not
        /// </summary>
        private bool isChecked;
        
        /// <summary>
        /// Indicates whether this element is a M1 element substitute
        /// </summary>
        private bool isM1Substitute;
        
        /// <summary>
        /// Indicates whether this element is a firmware element
        /// </summary>
        private bool isFirmware;
        
        /// <summary>
        /// Indicates whether this element is currently open or not
        /// </summary>
        private bool isOpenInSymbolView;
        
        /// <summary>
        /// Indicates whether this element is a local knitting element
        /// </summary>
        private bool isLocalKnittingElement;

        /// <summary>
        /// Indicates whether this element needs needle action in the current context.
        /// </summary>
        private bool isNeedleAction;

        /// <summary>
        /// Indicates whether this element has at least one usage in the current context.
        /// </summary>
        private bool isUsed;

        /// <summary>
        /// Indicates whether this element is valid or not
        /// </summary>
        private bool isValid;

        /// <summary>
        /// Knitting element key or Id
        /// </summary>
        private UnionKeyOrId keyOrId;

        /// <summary>
        /// Holds the model
        /// </summary>
        private IKnittingElementData knittingElement;

        /// <summary>
        /// Holds the presentation model
        /// </summary>
        private IKnittingElementHost knittingElementHost;

        /// <summary>
        /// Holds the model subtype
        /// </summary>
        private KnittingElementSubTypes knittingElementSubType;

        /// <summary>
        /// Holds the model type
        /// </summary>
        private KnittingElementTypes knittingElementType;

        /// <summary>
        /// Holds the compatible technologies
        /// </summary>
        private IEnumerable<KnittingTechnology?> knittingTechnologies;

        /// <summary>
        /// Holds the parent folder
        /// </summary>
        private IKnittingElementFolderViewModel parentFolder;

        /// <summary>
        /// Holds the viewmodels for the knitting element regions
        /// </summary>
        private readonly IEnumerable<IKnittingElementRegionItemViewModel> knittingElementRegionViewModels;

        /// <summary>
        /// Holds the id of the active region
        /// </summary>
        private System.Guid activeRegionId = Guid.Empty;
        /// <summary>
        /// These three fields have no initializer, so they stay null or default until a caller
        /// assigns them.
        /// </summary>
        private System.Windows.Media.ImageSource thumbnailImage;
        private IKnittingElementRegionItemViewModel activeRegionViewModel;
        private ShapeFlags activeShapeFlags;

        public DefaultKnittingElementItemViewModel()
            : base()
        {
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the color
        /// </summary>
        public DataColor Color
        {
            // Apart from Name, the properties in this class store their value without raising
            // PropertyChanged. Bindings to them do not refresh on change.
            get { return this.color; }
            set { this.color = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether  the model item is a form module or not
        /// </summary>
        public bool IsFormModule
        {
            get { return this.isFormModule; }
            set { this.isFormModule = value; }
        }

        /// <summary>
        /// Gets or sets the file path
        /// </summary>
        public string FilePath
        {
            get { return this.filePath; }
            set { this.filePath = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether automatic technology selection is possible or not
        /// </summary>
        public bool IsAutoTechnologyPossible
        {
            get { return this.isAutoTechnologyPossible; }
            set { this.isAutoTechnologyPossible = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether  the current element is checked or not
        /// </summary>
        public bool IsChecked
        {
            get { return this.isChecked; }
            set { this.isChecked = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether  the current element is m1 substitute or not
        /// </summary>
        public bool IsM1Substitute
        {
            get { return this.isM1Substitute; }
            set { this.isM1Substitute = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether  the current element is firmware or not
        /// </summary>
        public bool IsFirmware
        {
            get { return this.isFirmware; }
            set { this.isFirmware = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether  the element is open in symbol view or not
        /// </summary>
        public bool IsOpenInSymbolView
        {
            get { return this.isOpenInSymbolView; }
            set { this.isOpenInSymbolView = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether  the element is local ir not
        /// </summary>
        public bool IsLocalKnittingElement
        {
            get { return this.isLocalKnittingElement; }
            set { this.isLocalKnittingElement = value; }
        }

        public bool IsNeedleAction 
        {
            get { return this.isNeedleAction; }
            set { this.isNeedleAction = value; }
        }

        public bool IsUsed
        {
            get { return this.isUsed; }
            set { this.isUsed = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether  the element is valid or not
        /// </summary>
        public bool IsValid
        {
            get { return this.isValid; }
            set { this.isValid = value; }
        }

        /// <summary>
        /// Gets or sets the key
        /// </summary>
        public UnionKeyOrId KeyOrId
        {
            get { return this.keyOrId; }
            set { this.keyOrId = value; }
        }

        /// <summary>
        /// Gets or sets the model
        /// </summary>
        public IKnittingElementData KnittingElement
        {
            get { return this.knittingElement; }
            set { this.knittingElement = value; }
        }

        /// <summary>
        /// Gets or sets the presentation model
        /// </summary>
        public IKnittingElementHost KnittingElementHost
        {
            get { return this.knittingElementHost; }
            set { this.knittingElementHost = value; }
        }

        /// <summary>
        /// Gets or sets the model sub type
        /// </summary>
        public KnittingElementSubTypes KnittingElementSubType
        {
            get { return this.knittingElementSubType; }
            set { this.knittingElementSubType = value; }
        }

        /// <summary>
        /// Gets or sets the model type
        /// </summary>
        public KnittingElementTypes KnittingElementType
        {
            get { return this.knittingElementType; }
            set { this.knittingElementType = value; }
        }

        /// <summary>
        /// Gets or sets the compatiable technologies
        /// </summary>
        public IEnumerable<KnittingTechnology?> KnittingTechnologies
        {
            // The sequence is stored as given, not copied. A lazily evaluated sequence is re-run
            // each time it is enumerated.
            get { return knittingTechnologies; }
            set { knittingTechnologies = value; }
        }

        /// <summary>
        /// Gets or sets the model name
        /// </summary>
        public string Name
        {
            // Name is the only property here that notifies. The inequality check is a value
            // comparison for strings, so assigning an equal string raises nothing.
            get { return this.name; }
            set
            {
                // Check if value is changed
                if (this.name != value)
                {
                    // Save value
                    this.name = value;

                    // Notify of changes
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets the parent folder
        /// </summary>
        public IKnittingElementFolderViewModel ParentFolder
        {
            get { return this.parentFolder; }
            set { this.parentFolder = value; }
        }

        /// <summary>
        /// Gets a readonly collection of the knitting element region view models.
        /// </summary>
        public IEnumerable<IKnittingElementRegionItemViewModel> KnittingElementRegionViewModels
        {
            get { return this.knittingElementRegionViewModels; }
        }

        public System.Windows.Media.ImageSource ThumbnailImage
        {
            get { return this.thumbnailImage; }
            set { this.thumbnailImage = value; }
        }

        public IKnittingElementRegionItemViewModel ActiveRegionViewModel
        {
            get { return this.activeRegionViewModel; }
            set { this.activeRegionViewModel = value; }
        }

        /// <summary>
        /// Yields an empty sequence for every technology, including null.
        /// </summary>
        public IEnumerable<MirrorKind?> GetMirrorKind(KnittingTechnology? knittingTechnology)
        {
            yield break;
        }

        /// <summary>
        /// Returns false for every technology, including null.
        /// </summary>
        public bool IsAutoMirrorKindPossible(KnittingTechnology? knittingTechnology)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Gets or sets the id of the active region
        /// </summary>
        public System.Guid ActiveRegionId
        {
            // Starts as Guid.Empty until a region is assigned, so Guid.Empty is what a caller sees
            // when no region is active.
            get
            {
                return this.activeRegionId;
            }

            set
            {
                this.activeRegionId = value;
            }
        }

        public ShapeFlags ActiveShapeFlags
        {
            get
            {
                return this.activeShapeFlags;
            }

            set
            {
                this.activeShapeFlags = value;
            }
        }

        #region Public Methods

        /// <summary>
        /// This function is called when the user language changes so
        /// we must update the language of all items.
        /// </summary>
        public void OnLanguageChanged()
        {
        }

        /// <summary>
        /// Returns 0 for every pair, so all items rank as equal and a sort imposes no order among
        /// them.
        /// </summary>
        public int CompareTo(IKnittingElementItemViewModel other)
        {
            return 0;
        }

        #endregion Public Methods

        public void Cleanup()
        {
        }
    }
}
