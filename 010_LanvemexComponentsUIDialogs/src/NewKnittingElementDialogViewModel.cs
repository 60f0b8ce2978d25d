/*
 * Backs a dialog that creates a new knitting element from a size, a fabric type (fully fashion or
 * KW) with its own knitting technology, a subtype, a default color and an optional filling
 * element. Outside design mode the constructor resolves services, loads the color template into
 * the element's tables, sets up the color controller and restores the previous dialog settings via
 * Load. OnOk builds the element data, loads templates, inserts the filling element, sets default
 * colors and names the element. Cleanup unsubscribes and writes the settings back through Save, so
 * Load and Save share one semicolon-separated key=value format whose key order matters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Windows.Media;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Technic;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    using KnittingTechnology = Lanvemex.Components.Data.PatternData.KnittingTechnology;

    /// <summary>
    /// Implements the <see cref="NewKnittingElementDialogView.xaml"/> View methods, abilities, and properties.
    /// </summary>
    [HelpTopic(HelpTopicId.Dialog_NewKnittingElement)]
    public class NewKnittingElementDialogViewModel : DialogViewModelBase
    {
        #region Member

        /// <summary>
        /// The fillKE selector controller.
        /// </summary>
        private readonly IKnittingElementSelectorController fillKeController =
            DependencyInjectionFactory.GetInstance<IKnittingElementSelectorController>()!;

        /// <summary>
        /// The value ranges distributor.
        /// </summary>
        private readonly IValueRangesDistributor valueRanges =
            DependencyInjectionFactory.GetInstance<IValueRangesDistributor>()!;

        /// <summary>
        /// The allocation table for fillKE.
        /// </summary>
        private readonly IKnittingElementAllocationTable fat;

        /// <summary>
        /// The all color types color selection controller.
        /// </summary>
        private readonly IAllColorTypesColorSelectionController allColorTypesColorSelectionController;

        /// <summary>
        /// The element height.
        /// </summary>
        private int elementHeight = 100;

        /// <summary>
        /// The element width.
        /// </summary>
        private int elementWidth = 100;

        /// <summary>
        /// The knitting element data.
        /// </summary>
        private readonly IKnittingElementData? knittingElementData;

        /// <summary>
        /// The knitting element type.
        /// </summary>
        private KnittingElementTypes knittingElementType;

        /// <summary>
        /// The knitting element subtype.
        /// </summary>
        private KnittingElementSubTypes knittingElementSubType;

        /// <summary>
        /// The selected fabric type.
        /// </summary>
        private FabricType selectedFabricType;

        /// <summary>
        /// The selected knitting technology for FF.
        /// </summary>
        private KnittingTechnology selectedKnittingTechnologyForFf;

        /// <summary>
        /// The selected knitting technology for KW.
        /// </summary>
        private KnittingTechnology selectedKnittingTechnologyForKw = KnittingTechnology.OneXOne;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="NewKnittingElementDialogViewModel"/> class.
        /// </summary>
        public NewKnittingElementDialogViewModel()
            : this(false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NewKnittingElementDialogViewModel"/> class.
        /// </summary>
        /// <param name="isLocal">
        /// A flag to indicate if the dialog mode.<para/>
        /// - True, for local knitting element data.<para/>
        /// - False, for central shared knitting element data.<para/>
        /// </param>
        [SuppressMessage(
            category: "Major Code Smell",
            checkId: "S2365:Properties should not make collection or array copies",
            Justification = "No property, indeed. Other matter.")]
        public NewKnittingElementDialogViewModel(bool isLocal)
        {
            // In design mode every lookup below is skipped, so fat, knittingElementData and the
            // color controller keep their default null and only the property shapes are available
            // to the designer.
            if (IsDesignMode == false)
            {
                // The allocation table is what InsertFillingElement queries to resolve the
                // selected filling element by id.
                this.fat = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>()!;

                // The color template has to be loaded into these tables before Load runs, because
                // Load resolves the saved YarnColorItem key and falls back to ColorPatches, and
                // both read this color table.
                this.knittingElementData = DependencyInjectionFactory.GetInstance<IKnittingElementData>();
                DependencyInjectionFactory.GetInstance<ITemplateManager>()!.LoadSpezificTemplate(
                    this.knittingElementData!.Tables,
                    TableKind.Color);

                // Only the shared (non-local) mode publishes the element data as the global
                // top-level presenter; the cast throws InvalidCastException if the resolved
                // instance does not implement ITopLevelDataPresenter.
                this.IsLocal = isLocal;

                if (this.IsLocal == false)
                {
                    DependencyInjectionFactory.GetInstance<IGlobalStatus>()!.TopLevelDataPresenter =
                        (ITopLevelDataPresenter)this.knittingElementData;
                }

                // Restricts the filling-element selector to the filling-element folder.
                this.fillKeController.FolderId = IoConstants.FillingElementFolderId;

                // Every color kind is switched on before Init is called, so the controller starts
                // with all kinds visible.
                this.allColorTypesColorSelectionController =
                    DependencyInjectionFactory.GetInstance<IAllColorTypesColorSelectionController>()!;
                this.AllColorTypesColorSelectionController.ShowEmptyColor = true;
                this.AllColorTypesColorSelectionController.ShowYarnColor = true;
                this.AllColorTypesColorSelectionController.ShowMagazineColor = true;
                this.AllColorTypesColorSelectionController.ShowYarnCarrierColor = true;
                this.AllColorTypesColorSelectionController.ShowAllYarnCarrier = true;

                this.allColorTypesColorSelectionController.Init();

                // The single controller is also wrapped in a list, giving the view a collection to
                // bind to while sharing the same selection state.
                this.ColorTypes =
                    new List<IAllColorTypesColorSelectionController>
                        { this.AllColorTypesColorSelectionController };

                // Restores settings stored by a previous instance's Cleanup; the selected color
                // and fill element are set here, so this must follow the controller setup above.
                this.Load(NewPatternDialog.InterProcessData.GetViewModelDataNewKnittingElementSerialize());

                // The handler is removed again in Cleanup; without that the inter-process data
                // would keep this instance alive and keep calling it.
                NewPatternDialog.InterProcessData[IPKeyVersionIndependent.KeDbDataChanged] +=
                    this.Monitor_KeDbDataChanged;
            }
        }

        #endregion

        #region Properties and Indexers

        /// <summary>
        /// Gets the all color types color selection controller.
        /// </summary>
        public IAllColorTypesColorSelectionController AllColorTypesColorSelectionController =>
            this.allColorTypesColorSelectionController;

        /// <summary>
        /// Gets the color patches.
        /// </summary>
        public IEnumerable<ITableItemColor> ColorPatches
        {
            // Probes color keys built from indexes 1 through 11 (second argument 0) and returns
            // only those present in the color table, in index order; missing entries are skipped,
            // so the list can be shorter than 11 or empty.
            get
            {
                var patches = new List<ITableItemColor>();

                // Without element data (design mode) the result is an empty list; Load's fallback
                // calls First on this list and would throw InvalidOperationException when it is
                // empty.
                if (this.knittingElementData != null)
                {
                    for (ushort colorIndex = 1; colorIndex < 12; colorIndex++)
                    {
                        Key16 key =
                            Key16.Empty.CreateColorKey(colorIndex, 0);
                        ITableItemColor? pixmap =
                            this.knittingElementData.Tables.TableOf<ITableColor>(TableKind.Color)!.Get(key);
                        if (pixmap != null)
                        {
                            patches.Add(pixmap);
                        }
                    }
                }

                // A new list is built on every read, so callers get a snapshot of the table at
                // that moment.
                return patches;
            }
        }

        /// <summary>
        /// Gets or sets the color types.
        /// </summary>
        public IList<IAllColorTypesColorSelectionController> ColorTypes
        {
            // Filled once in the constructor with the single color controller; stays null in
            // design mode.
            get;
            set;
        }

        /// <summary>
        /// Gets the information-icon image.
        /// </summary>
        public ImageSource DialogImage =>
            ImageLibrary.LoadVectorGraphic("KnittingElementBlue16").CreateBitmap(16, 16);

        /// <summary>
        /// Gets or sets the height of the element.
        /// </summary>
        public int ElementHeight
        {
            // No range check is done here; the upper bound is exposed separately through
            // ElementHeightMaximum.
            get => this.elementHeight;
            set
            {
                // Notification fires only on a real change; Load assigns through this setter, so
                // restored values notify the view too.
                if (this.elementHeight != value)
                {
                    this.elementHeight = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the element height maximum.
        /// </summary>
        public int ElementHeightMaximum => this.valueRanges.KnittingElement_MaxRows;

        /// <summary>
        /// Gets or sets the width of the element.
        /// </summary>
        public int ElementWidth
        {
            // Counts logical columns: OnOk doubles it for 1x1 technology, so a width of 100
            // creates 200 needles in 1x1 and 100 in all-needles.
            get => this.elementWidth;
            set
            {
                if (this.elementWidth != value)
                {
                    this.elementWidth = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the element width maximum.
        /// </summary>
        public int ElementWidthMaximum => this.valueRanges.KnittingElement_MaxNeedles;

        /// <summary>
        /// Gets the fillKE controller.
        /// </summary>
        public IKnittingElementSelectorController FillKeController => this.fillKeController;

        /// <summary>
        /// Gets or sets a value indicating whether the knitting element is fully fashion.
        /// </summary>
        public bool IsFullyFashion
        {
            // Only the fabric type is changed; the technology stored for each fabric type is kept,
            // so switching fabric back restores its previous technology choice.
            get => this.selectedFabricType == FabricType.FullyFashion;
            set
            {
                // Setting false selects KW, making this and IsKw mutually exclusive.
                this.selectedFabricType = value
                    ? FabricType.FullyFashion
                    : FabricType.Kw;

                this.OnAutoPropertyChanged();
                this.OnPropertyChanged(() => this.IsKw);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the knitting element is fully fashion 1x1.
        /// </summary>
        public bool IsFullyFashion1x1
        {
            // True only when fully fashion is the active fabric and its stored technology is 1x1;
            // the KW technology has no effect here.
            get => this.selectedKnittingTechnologyForFf == KnittingTechnology.OneXOne
                   && this.selectedFabricType == FabricType.FullyFashion;
            set
            {
                // A false assignment is ignored, so clearing one radio option never changes state;
                // the option being checked does the update.
                if (value)
                {
                    this.selectedKnittingTechnologyForFf = KnittingTechnology.OneXOne;
                    this.selectedFabricType = FabricType.FullyFashion;

                    // Both fabric flags and both fully-fashion technology flags depend on the two
                    // fields just written, so all of them are re-read by the view.
                    this.OnPropertyChanged(() => this.IsFullyFashion);
                    this.OnPropertyChanged(() => this.IsKw);
                    this.OnPropertyChanged(() => this.IsFullyFashionAllNeedles);
                    this.OnPropertyChanged(() => this.IsFullyFashion1x1);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the knitting element is fully fashion all needles.
        /// </summary>
        public bool IsFullyFashionAllNeedles
        {
            // Mirrors IsFullyFashion1x1 for the all-needles technology; with fully fashion active,
            // exactly one of the two is true.
            get => this.selectedKnittingTechnologyForFf == KnittingTechnology.AllNeedles
                   && this.selectedFabricType == FabricType.FullyFashion;
            set
            {
                // Like the 1x1 setter, only true acts; selecting this option also switches the
                // fabric type to fully fashion.
                if (value)
                {
                    this.selectedKnittingTechnologyForFf = KnittingTechnology.AllNeedles;
                    this.selectedFabricType = FabricType.FullyFashion;

                    this.OnPropertyChanged(() => this.IsFullyFashion);
                    this.OnPropertyChanged(() => this.IsKw);
                    this.OnPropertyChanged(() => this.IsFullyFashionAllNeedles);
                    this.OnPropertyChanged(() => this.IsFullyFashion1x1);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the knitting element is knitpattern width.
        /// </summary>
        public bool IsKw
        {
            // Reads the same field as IsFullyFashion, so at most one of the two is true at a time.
            get => this.selectedFabricType == FabricType.Kw;
            set
            {
                // Setting false selects fully fashion; the technology fields stay as they are.
                this.selectedFabricType = value
                    ? FabricType.Kw
                    : FabricType.FullyFashion;

                // The fully-fashion technology flags are included because their getters also test
                // the fabric type.
                this.OnPropertyChanged(() => this.IsFullyFashion);
                this.OnPropertyChanged(() => this.IsKw);
                this.OnPropertyChanged(() => this.IsFullyFashionAllNeedles);
                this.OnPropertyChanged(() => this.IsFullyFashion1x1);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the knitting element is knitpattern width 1x1.
        /// </summary>
        public bool IsKw1x1
        {
            // True only when KW is the active fabric and the KW technology is 1x1; it is
            // independent of the fully-fashion technology.
            get => this.selectedKnittingTechnologyForKw == KnittingTechnology.OneXOne
                   && this.selectedFabricType == FabricType.Kw;
            set
            {
                // A false assignment is ignored; checking this option sets both the KW technology
                // and the KW fabric type.
                if (value)
                {
                    this.selectedKnittingTechnologyForKw = KnittingTechnology.OneXOne;
                    this.selectedFabricType = FabricType.Kw;

                    this.OnPropertyChanged(() => this.IsFullyFashion);
                    this.OnPropertyChanged(() => this.IsKw);
                    this.OnPropertyChanged(() => this.IsKw1x1);
                    this.OnPropertyChanged(() => this.IsKwAllNeedles);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the knitting element is knitpattern width all needles.
        /// </summary>
        public bool IsKwAllNeedles
        {
            // Mirrors IsKw1x1 for the all-needles technology; with KW active, exactly one of the
            // two is true.
            get => this.selectedKnittingTechnologyForKw == KnittingTechnology.AllNeedles
                   && this.selectedFabricType == FabricType.Kw;
            set
            {
                // Only true acts, setting the KW technology to all needles and switching the
                // fabric type to KW.
                if (value)
                {
                    this.selectedKnittingTechnologyForKw = KnittingTechnology.AllNeedles;
                    this.selectedFabricType = FabricType.Kw;

                    this.OnPropertyChanged(() => this.IsFullyFashion);
                    this.OnPropertyChanged(() => this.IsKw);
                    this.OnPropertyChanged(() => this.IsFullyFashionAllNeedles);
                    this.OnPropertyChanged(() => this.IsFullyFashion1x1);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether is KW enabled.
        /// </summary>
        public bool IsKwEnabled =>
            AccessSecurity.IsRightGranted(SecurityRights.MoFBpPatternKnittingWidth);

        /// <summary>
        /// Gets or sets a value indicating whether the dialog is in local mode.
        /// </summary>
        public bool IsLocal
        {
            // Assigned only in the constructor outside design mode; false there means the element
            // data was registered as the global top-level presenter.
            get;
            set;
        }

        /// <summary>
        /// Gets the Knitting Element Data.
        /// </summary>
        public IKnittingElementData? KnittingElementData => this.knittingElementData;

        /// <summary>
        /// Gets or sets the type of the knitting element sub.
        /// </summary>
        public KnittingElementSubTypes KnittingElementSubType
        {
            // Copied onto the element data in OnOk after Create.
            get => this.knittingElementSubType;
            set
            {
                if (this.knittingElementSubType != value)
                {
                    this.knittingElementSubType = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the knitting element subtype items.
        /// </summary>
        public IReadOnlyList<IKnittingElementSubTypesItemViewModel> KnittingElementSubTypesItems
        {
            get
            {
                // A fresh list is built on each read: the Standard entry first, then all technic
                // subtypes from the factory.
                var result = new List<IKnittingElementSubTypesItemViewModel>();
                // FirstOrDefault yields null when the factory has no Standard entry, and that null
                // is added as is.
                result.Add(
                    ViewModel.Factory.GetKnittingElementSubTypesViewModel()!.Items!
                             .FirstOrDefault(
                                 itm => itm!
                                     .Value == KnittingElementSubTypes.Standard));

                // Technic subtypes
                result.AddRange(ViewModel.Factory.GetKnittingElementSubTypesViewModel()!.TechnicTypes);

                // Remove new color-KE-type if the user lacks the right to see technical banks
                if (AccessSecurity
                        .IsRightGranted(SecurityRights.MoFBpShowTechnicalBanksInKeDlg) == false)
                {
                    // Without the technical-banks right the NewSetColor entry is dropped; Remove
                    // takes out only its first occurrence.
                    var item = result
                        .FirstOrDefault(
                            itm => itm!
                                .Value == KnittingElementSubTypes.NewSetColor);
                    if (item != null)
                    {
                        result.Remove(item);
                    }
                }

                return result!;
            }
        }

        /// <summary>
        /// Gets or sets the type of the knitting element.
        /// </summary>
        public KnittingElementTypes KnittingElementType
        {
            // Passed to Create in OnOk; the setter notifies only when the value actually changes.
            get => this.knittingElementType;
            set
            {
                if (this.KnittingElementType != value)
                {
                    this.knittingElementType = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the select color command.
        /// </summary>
        public ActionCommand<ITableItemColor> SelectColorCommand
        {
            // Each read returns a new command bound to OnSelectColorCommandExecute.
            get
            {
                return new ActionCommand<ITableItemColor>
                    (this.OnSelectColorCommandExecute, null, true);
            }
        }

        /// <summary>
        /// Gets the selected fabric type.
        /// </summary>
        public FabricType SelectedFabricType => this.selectedFabricType;

        #endregion

        #region Methods

        /// <summary>
        /// Cleanup code.
        /// </summary>
        public override void Cleanup()
        {
            // The handler is unsubscribed first, then the settings are saved; Save reads the
            // controllers' selection, so it must run before their Cleanup below.
            NewPatternDialog.InterProcessData[IPKeyVersionIndependent.KeDbDataChanged] -=
                this.Monitor_KeDbDataChanged;
            // Stores the key=value string that the next instance's constructor passes to Load.
            NewPatternDialog.InterProcessData.SetViewModelDataNewKnittingElementSerialize(this.Save());

            this.fillKeController.Cleanup();
            this.allColorTypesColorSelectionController.Cleanup();

            base.Cleanup();
        }

        ///<inheritdoc/>
        public override void OnLanguageChanged()
        {
            // Each entry pairs the text currently provided by the translation manager with its
            // resource id; the five entries are set before the base class reacts to the language
            // change.
            this.Translation["DrawingElement"] =
                new ResourceString(
                    Lanvemex.Translation.TranslationManager.Translation["DrawingModTypeDiaNewKETextBoxDropdown"]!
                        .ToString(),
                    "CommonText.DrawingModTypeDiaNewKETextBoxDropdown");

            this.Translation["TechnicElement"] =
                new ResourceString(
                    Lanvemex.Translation.TranslationManager.Translation["TmTypeDiaNewKETextBoxDropdown"]!
                        .ToString(),
                    "CommonText.TmTypeDiaNewKETextBoxDropdown");

            this.Translation["StartElement"] =
                new ResourceString(
                    Lanvemex.Translation.TranslationManager.Translation["StartKETypeDiaNewKETextBoxDropdown"]!
                        .ToString(),
                    "CommonText.StartKETypeDiaNewKETextBoxDropdown");

            this.Translation["ColorArrangement"] =
                new ResourceString(
                    Lanvemex.Translation.TranslationManager.Translation["CAKETypeDiaNewKETextBoxDropdown"]!
                        .ToString(),
                    "CommonText.CAKETypeDiaNewKETextBoxDropdown");

            this.Translation["KnittingArrangement"] =
                new ResourceString(
                    Lanvemex.Translation.TranslationManager.Translation["MaTypeDiaNewKETextBoxDropdown"]!
                        .ToString(),
                    "CommonText.MaTypeDiaNewKETextBoxDropdown");

            base.OnLanguageChanged();
        }

        /// <summary>
        /// Called when the ViewModel was okayed.
        /// </summary>
        /// <returns> True, when ViewModel is okay. </returns>
        protected override bool OnOk()
        {
            // At most one of the two 1x1 flags can be true because each also checks the active
            // fabric type; anything else counts as all needles.
            KnittingTechnology technology = this.IsFullyFashion1x1 || this.IsKw1x1
                ? KnittingTechnology.OneXOne
                : KnittingTechnology.AllNeedles;

            // 1x1 uses every other needle, so the needle count is doubled: ElementWidth 60 gives
            // 120 needles in 1x1 and 60 in all-needles.
            int nrOfNeedles = technology == KnittingTechnology.AllNeedles
                ? this.ElementWidth
                : this.ElementWidth * 2;

            // Create must come first: templates, the filling element and the default needle data
            // below all write into the state it builds.
            this.knittingElementData!.Create(
                nrOfNeedles,
                this.ElementHeight,
                this.KnittingElementType,
                technology);
            this.knittingElementData.KnittingElementSubType =
                this.knittingElementSubType;

            // Templates are loaded onto the freshly created element before the filling element is
            // copied in.
            DependencyInjectionFactory.GetInstance<ITemplateManager>()!.LoadTemplates(this.knittingElementData);

            // Sets default needle actions and may rewrite technical rows or tile a source element;
            // the returned element decides the design-symbol step below.
            IFatElementBase? fillKe = this.InsertFillingElement();

            // The front default color comes from the dialog's selected color and the rear copies
            // it, so both beds start with the same color; Load makes sure a color is selected.
            this.knittingElementData.StateData.DefaultNeedleData
             .DefaultColorIndexFrontValue =
                this.allColorTypesColorSelectionController.SelectedColor.Key;
            this.knittingElementData.StateData.DefaultNeedleData
             .DefaultColorIndexRearValue =
                this.knittingElementData.StateData.DefaultNeedleData
                 .DefaultColorIndexFrontValue;

            // Marks the chosen color as used in the element's color table.
            this.knittingElementData.Tables.TableOf<ITableColor>(TableKind.Color)!.SetUsed(
                this.allColorTypesColorSelectionController.SelectedColor.Key,
                true);

            // Called after both default colors and any default needle actions have been set.
            this.knittingElementData.StateData.DefaultNeedleData.Update();

            // The name uses a counter kept in the inter-process data, e.g. "Noname3" when the
            // counter returns 3.
            this.knittingElementData.MetaData.Name =
                "Noname" + NewPatternDialog.InterProcessData.GetIncreasedNextKnittingElementNumber();

            // Runs after all setup so the new element starts in an unmodified state.
            this.knittingElementData.ResetModify();

            // Design symbols are determined only when the fill was a needle action and the element
            // is a drawing module.
            if (fillKe is IFatNeedleAction &&
                this.KnittingElementType == KnittingElementTypes.DrawingModule)
            {
                IDetermineDesignSymbols ds = DependencyInjectionFactory.GetInstance<IDetermineDesignSymbols>()!;
                ds.KnittingElement = this.knittingElementData!.StateData.Presenter;
                ds.Determine(false);
            }

            // Creation is never rejected here, so the dialog always closes with OK.
            return true;
        }

        ///<inheritdoc/>
        protected override void ShowHelpCommand_Execute()
        {
            // The lookup result is discarded; it only makes sure a help system is registered,
            // throwing a contract failure otherwise.
            _ = DependencyInjectionFactory.GetInstance<IHelpSystem>()
                                          ?? throw StandardExceptions.ContractFailure<IHelpSystem>();

            // Opens the browser at the help URI built from this view model's help topic id.
            ProcessStarter
                .StartBrowser(HelpUriBuilder.ToTopic(this.GetHelpTopic().TopicId));
        }

        /// <summary>
        /// Inserts the filling element.
        /// </summary>
        /// <returns> The corresponding filling element. </returns>
        private IFatElementBase? InsertFillingElement()
        {
            // Stays null when nothing is selected or the resolved element is neither a needle
            // action nor a knitting element.
            IFatElementBase? result = null;

            // The selection made in the filling-element selector, possibly restored by Load.
            UnionKeyOrId? keyOrId = this.fillKeController.KeyOrId;

            if (keyOrId.HasValue)
            {
                // A link is followed one step to its source element; the link itself is never used
                // as the fill.
                IFatElementBase? fatEl = this.fat.GetFatElement(keyOrId.Value.Id);

                if (fatEl is IFatLink link)
                {
                    fatEl = link.SourceFatElement;
                }

                if (fatEl != null)
                {
                    // The element is fetched again by its id and used only if it is a needle
                    // action.
                    if (this.fat.GetFatElement(fatEl.Id) is IFatNeedleAction fatSelectedNa)
                    {
                        result = fatSelectedNa;
                        // The selected front and rear actions become the element's default needle
                        // actions.
                        NeedleActionId frontNa = fatSelectedNa.FrontNeedleAction;
                        NeedleActionId rearNa = fatSelectedNa.RearNeedleAction;

                        this.knittingElementData!.StateData.DefaultNeedleData
                            .DefaultNeedleActionFrontValue = frontNa;
                        this.knittingElementData.StateData.DefaultNeedleData
                            .DefaultNeedleActionRearValue = rearNa;

                        // Only 1x1 technology rewrites the technical rows; all-needles relies on
                        // the defaults alone.
                        if (this.IsFullyFashion1x1 || this.IsKw1x1)
                        {
                            // ToList takes a snapshot of the technical rows before they are
                            // written back with Set.
                            foreach (IRowData row in this.knittingElementData!
                                                        .StateData.Rows
                                                        .Where(d => d.IsTechnicalRow)
                                                        .ToList())
                            {
                                // Writable copies of the row's front and rear action arrays are
                                // edited and then stored back with row.Set.
                                INeedleDataNeedleActionFrontRw nfaNda = row
                                    .GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront)!
                                    .GetWriteable()!;
                                INeedleDataNeedleActionRearRw nraNda = row
                                    .GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear)!
                                    .GetWriteable()!;

                                // Even needles take the selected front and rear actions and odd
                                // needles get Stitch on both beds, so the pattern alternates across
                                // the row. The step of 2 writes index i + 1 on every pass.
                                for (int i = 0; i < nfaNda!.Length; i += 2)
                                {
                                    nfaNda[i] = fatSelectedNa.FrontNeedleAction;
                                    nraNda[i] = fatSelectedNa.RearNeedleAction;
                                    nfaNda[i + 1] = nraNda[i + 1] = NeedleActionId.Stitch;
                                }

                                // Without these Set calls the edits would stay in the writable
                                // copies; with Length 4, indexes 0 and 2 get the selected actions
                                // and 1 and 3 get Stitch.
                                row.Set(NeedleDataKind.NeedleActionsFront, nfaNda);
                                row.Set(NeedleDataKind.NeedleActionsRear, nraNda);
                            }
                        }
                    }
                }

                // Tested on the resolved element independently of the needle-action branch above.
                if (fatEl is IFatKnittingElement fatKe)
                {
                    result = fatKe;
                    // The host wraps the source element's data so a region of it can be extracted
                    // below.
                    var host = DependencyInjectionFactory.GetInstance<IKnittingElementHost>()!;
                    host.KnittingElement = fatKe.KnittingElementData;

                    // Defaults to the first region id of the new element; First throws if the
                    // state has no regions.
                    Guid destRegion = this.knittingElementData!
                                      .StateData.Regions.First().Id;

                    // When the selection carries a technology, a fixed region id replaces the
                    // default: 1x1 maps to the 1x1 L1 region, other values to the standard region,
                    // and a mirrored selection picks the right-hand variant instead of the left.
                    if (keyOrId.Value.KnittingTechnology.HasValue)
                    {
                        if (keyOrId.Value.KnittingTechnology == KnittingTechnology.OneXOne)
                        {
                            destRegion = KnittingElementRegions.RegionId1x1L1Left;
                            if (keyOrId.Value.MirrorKind == MirrorKind.Mirrored)
                            {
                                destRegion = KnittingElementRegions.RegionId1x1L1Right;
                            }
                        }
                        else
                        {
                            destRegion = KnittingElementRegions.RegionIdStandardLeft;
                            if (keyOrId.Value.MirrorKind == MirrorKind.Mirrored)
                            {
                                destRegion = KnittingElementRegions.RegionIdStandardRight;
                            }
                        }
                    }

                    // The source element is localized against the new element's presenter before
                    // its region is extracted.
                    DependencyInjectionFactory.GetInstance<ILocalizer>()!.LocalizeKnittingElement(
                        host.KnittingElement,
                        this.KnittingElementData!.Presenter);

                    // The region chosen above is pulled from the source; this copy supplies the
                    // state data that is tiled into the new element.
                    IRegionizedKnittingElementData keSource =
                        host.GetRegionizedKnittingElement(destRegion)!;
                    var insert = DependencyInjectionFactory.GetInstance<IKEInsert>()!;
                    // Inserts plain data with no technic mode and no transparency, so the source
                    // overwrites the target cells.
                    insert.IsTechnicMode = false;
                    insert.UseTransparency = false;

                    var info = DependencyInjectionFactory.GetInstance<IKEIStruct>()!;
                    info.DestStateData = this.KnittingElementData!.StateData;
                    info.KEStateData = keSource.StateData;
                    // Tiles the source over the element: rows advance by the source's design-row
                    // count and each pass repeats it ceil(width / source needles) times across.
                    // With height 100 and 30 design rows, y is 0, 30, 60, 90; with width 100 and
                    // 30 source needles, 4 copies are placed.
                    for (int y = 0; y < this.ElementHeight; y += keSource.StateData.NrOfDesignRows)
                    {
                        info.XYTo = new Position<int>(0, y);
                        // Front and rear needle actions and front and rear color indexes are
                        // copied; other needle data kinds are left untouched.
                        insert.InsertTo(
                            info,
                            (int)Math.Ceiling(
                                (double)this.ElementWidth / keSource.StateData.NrOfNeedles),
                            NeedleDataKind.NeedleActionsFront | NeedleDataKind.NeedleActionsRear | NeedleDataKind.ColorIndexesFront | NeedleDataKind.ColorIndexesRear);
                    }

                    // Marks the source region as used.
                    keSource.MetaData.IsUsed = true;
                }
            }

            // Returns the needle action or knitting element used as fill, or null when none was
            // applied.
            return result;
        }

        /// <summary>
        /// Loads the ViewModel with the given content.
        /// </summary>
        /// <param name="content"> The given content. </param>
        private void Load(string content)
        {
            // Splits "key=value;key=value" into pairs; the trailing ";" written by Save and an
            // empty input both produce an empty key that matches no case.
            var parameters =
                content.Split(';')
                    .Select(item => item.Split('='));

            // Unknown keys are ignored; malformed values for the int, enum, bool and Guid cases
            // throw from Parse.
            foreach (string[] itm in parameters)
            {
                switch (itm[0])
                {
                    // Assigned through the property so the view is notified of the restored size.
                    case "ElementHeight":
                        this.ElementHeight = int.Parse(itm[1]);
                        break;

                    case "ElementWidth":
                        this.ElementWidth = int.Parse(itm[1]);
                        break;

                    // Written straight to the field, so no change notification is raised for the
                    // technology flags.
                    case "SelectedKnittingTechnologyForFF":
                        this.selectedKnittingTechnologyForFf =
                            (KnittingTechnology)Enum.Parse(typeof(KnittingTechnology), itm[1]);
                        break;

                    case "SelectedKnittingTechnologyForKw":
                        this.selectedKnittingTechnologyForKw =
                            (KnittingTechnology)Enum.Parse(typeof(KnittingTechnology), itm[1]);
                        break;

                    // The stored value is true for KW and false for fully fashion, matching Save;
                    // the setters are used so notifications fire.
                    case "SelectedFabricType":
                        if (bool.Parse(itm[1]))
                        {
                            this.IsKw = true;
                        }
                        else
                        {
                            this.IsFullyFashion = true;
                        }

                        break;

                    // An empty key leaves the current selection; Get may return null for an
                    // unknown key, which the fallback after the loop then replaces.
                    case "YarnColorItem":
                        var colorIndex = Key16.Parse(itm[1]);
                        var colorTable = this.knittingElementData!.Tables.TableOf<ITableColor>
                            (TableKind.Color);
                        if (colorIndex.Equals(Key16.Empty) == false)
                        {
                            this.allColorTypesColorSelectionController.SelectedColor =
                                colorTable!.Get(colorIndex);
                        }

                        break;

                    // Guid.Empty means no fill element and leaves the selector unchanged.
                    case "FillKnittingElement":
                        Guid id = Guid.Parse(itm[1]);
                        if (id != Guid.Empty)
                        {
                            this.fillKeController.KeyOrId = (UnionKeyOrId)id;
                        }

                        break;

                    // Only refines an existing selection, so FillKnittingElement must come earlier
                    // in the string, as Save writes it; an empty or unknown value fails TryParse
                    // and is ignored.
                    case "FillKnittingElement_KnittingTechnology":
                        if (Enum.TryParse(itm[1], out KnittingTechnology technology))
                        {
                            UnionKeyOrId? keyOrId = this.fillKeController.KeyOrId;
                            if (keyOrId.HasValue)
                            {
                                this.fillKeController.KeyOrId = new UnionKeyOrId(keyOrId.Value, technology);
                            }
                        }

                        break;

                    // Same as the technology entry: it refines the already restored selection and
                    // ignores values TryParse rejects.
                    case "FillKnittingElement_MirrorKind":
                        if (Enum.TryParse(itm[1], out MirrorKind mirrorKind))
                        {
                            UnionKeyOrId? keyOrId = this.fillKeController.KeyOrId;
                            if (keyOrId.HasValue)
                            {
                                this.fillKeController.KeyOrId = new UnionKeyOrId(keyOrId.Value, mirrorKind);
                            }
                        }

                        break;
                }
            }

            // Guarantees a selected color for OnOk and Save; throws if the color table holds none
            // of the probed keys.
            if (this.allColorTypesColorSelectionController.SelectedColor == null)
            {
                this.allColorTypesColorSelectionController.SelectedColor = this.ColorPatches.First();
            }

            // An empty selection is replaced by the default needle action; a selection with no
            // value at all is left as is.
            UnionKeyOrId? newKeyOrId = this.fillKeController.KeyOrId;
            if (newKeyOrId.HasValue)
            {
                if (newKeyOrId.Value.IsEmpty)
                {
                    this.fillKeController.KeyOrId =
                        (UnionKeyOrId)IoConstants.DefaultNeedleActionId;
                }
            }
        }

        /// <summary>
        /// Occurs when database changed.
        /// </summary>
        /// <param name="key"> The key. </param>
        private void Monitor_KeDbDataChanged(Enum key)
        {
            // The key argument is not used; pending change messages are read from the
            // inter-process data and published only when they parse into a multi-change message.
            if (KeDbDataMultiChangedMessage.Parse(
                    DependencyInjectionFactory.GetInstance<IInterProcessData>()!.GetKeDbDataChangedMessages())
                is KeDbDataMultiChangedMessage m)
            {
                EventAggregator.Publish(m, false);
            }
        }

        /// <summary>
        /// Called when the select color command is executed.
        /// </summary>
        /// <param name="color"> The color. </param>
        private void OnSelectColorCommandExecute(ITableItemColor color)
        {
            // Guards against the controller not being set, which happens for a design-mode
            // instance.
            if (this.AllColorTypesColorSelectionController != null)
            {
                this.AllColorTypesColorSelectionController.SelectedColor = color;
            }
        }

        /// <summary>
        /// Saves the state of this ViewModel of the
        /// <see cref="NewKnittingElementDialogView.xaml"/>.
        /// </summary>
        /// <returns> A string having this ViewModels state. </returns>
        private string Save()
        {
            // Writes the keys in the order Load needs them, each pair ended by ";", e.g.
            // "ElementHeight=80;ElementWidth=120;...;SelectedFabricType=False;...".
            var result = new StringBuilder();

            result.Append("ElementHeight=" + this.elementHeight);
            result.Append(";");
            result.Append("ElementWidth=" + this.elementWidth);
            result.Append(";");
            result.Append("SelectedKnittingTechnologyForFF=" + this.selectedKnittingTechnologyForFf);
            result.Append(";");
            result.Append("SelectedKnittingTechnologyForKw=" + this.selectedKnittingTechnologyForKw);
            result.Append(";");
            // Stored as a bool: True means KW, False means fully fashion.
            result.Append("SelectedFabricType=" + (this.selectedFabricType == FabricType.Kw));
            result.Append(";");

            // Relies on a selected color, which Load always establishes.
            result.Append("YarnColorItem=" + this.allColorTypesColorSelectionController.SelectedColor.Key);
            result.Append(";");

            // Fill entries are written only for a non-empty selection, and the id comes first so
            // Load can refine it with the technology and mirror entries that follow.
            if (this.fillKeController.KeyOrId.HasValue
                && this.fillKeController.KeyOrId.Value.IsEmpty == false)
            {
                result.Append("FillKnittingElement=" + this.fillKeController.KeyOrId.Value.Id);
                result.Append(";");

                // A missing technology produces an empty value, which Load's TryParse skips.
                result.Append(
                    "FillKnittingElement_KnittingTechnology=" + this.fillKeController.KeyOrId.Value
                        .KnittingTechnology);
                result.Append(";");

                result.Append(
                    "FillKnittingElement_MirrorKind=" + this.fillKeController.KeyOrId.Value.MirrorKind);
                result.Append(";");
            }

            // This string is stored by Cleanup and read by Load in the next instance's
            // constructor.
            return result.ToString();
        }

        #endregion
    }
}
