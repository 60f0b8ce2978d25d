/*
 * Drives the dialog that builds a new knitting pattern into the injected IPatternData. The
 * constructor restores the settings last used: first the machine as XML text through LoadMcData,
 * then the remaining choices from a "Name=value;" string through Load. Both come from
 * NewPatternDialog.InterProcessData. While the dialog is open, the user's choices live in this
 * view model's fields, in the filling-element selector, in the color controller and in
 * startConfigControl's DirectValues and StartDataRef. On OK, CreatePattern runs a fixed sequence
 * of steps with data-change events switched off, then writes the settings back with Save and
 * SaveMcData for the next opening.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

using JetBrains.Annotations;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Technic;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Dialogs
{
   using KnittingTechnology = Lanvemex.Components.Data.PatternData.KnittingTechnology;

   /// <summary>
   /// View model for the new-pattern dialog. Setters of the fabric-type flags raise change
   /// notification for every property, because the option flags, the height label and the fabric
   /// type all read the same two or three fields.
   /// </summary>
   [HelpTopic(HelpTopicId.Dialog_NewPattern)]
   public class NewPatternDialogViewModel : DialogViewModelBase
   {
      /// <summary>
      /// Allocation table used by CreatePatternInsertNeedleAction to turn the selected filling
      /// element's id into an element. A link is replaced by its source element.
      /// </summary>
      private readonly IKnittingElementAllocationTable fat = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();

      /// <summary>
      /// Selector for the filling element. The constructor limits it to the filling-element folder.
      /// Its KeyOrId is read when the pattern is built, when settings are saved and when
      /// NewRegionData is filled, so a null KeyOrId means "no filling element" throughout.
      /// </summary>
      private readonly IKnittingElementSelectorController fillKeSelectorController =
         DependencyInjectionFactory.GetInstance<IKnittingElementSelectorController>();

      /// <summary>
      /// Supplies the upper limits exposed as PatternWidthMaximum and PatternHeightMaximum.
      /// </summary>
      private readonly IValueRangesDistributor rangesDistributor = DependencyInjectionFactory.GetInstance<IValueRangesDistributor>();

      /// <summary>
      /// Target of every pattern-building step. It stays null in design mode, which is why the
      /// getters that read it use null checks.
      /// </summary>
      private readonly IPatternData patternData;

      /// <summary>
      /// Holds the start, comb, clamp, pickup and doubling settings. It is split into DirectValues
      /// and StartDataRef, and both are read by the build steps and by Save.
      /// </summary>
      private readonly IStartConfigRefController startConfigControl;

      /// <summary>
      /// Initial size in rows. Load overwrites it when a stored PatternHeight entry exists.
      /// </summary>
      private int patternHeight = 100;

      /// <summary>
      /// Initial size in needles. Load overwrites it when a stored PatternWidth entry exists.
      /// </summary>
      private int patternWidth = 100;

      /// <summary>
      /// Snapshot of the global data-change flag, taken at the start of CreatePattern. It is
      /// written back on both the failure exit and the success exit.
      /// </summary>
      private bool oldIsDataChangeEventEnabledFlag;

      /// <summary>
      /// Single source for IsFullyFashion, IsKw and the four technology flags. The technology
      /// choice is kept in two separate fields, so switching the fabric type keeps the technology
      /// chosen for each fabric.
      /// </summary>
      private FabricType selectedFabricType;

      private KnittingTechnology selectedKnittingTechnologyForFf;

      /// <summary>
      /// The knitting technology for Kw starts as OneXOne. The one for fully fashion starts at the
      /// enum's default value.
      /// </summary>
      private KnittingTechnology selectedKnittingTechnologyForKw = KnittingTechnology.OneXOne;

      /// <summary>
      /// The command is created before the design-mode check so that the binding exists in the
      /// designer too. The order below matters. The color template must be loaded before
      /// ColorPatches is announced. LoadMcData must run before Load, because Load configures the
      /// start control from the machine's clamp and comb.
      /// </summary>
      public NewPatternDialogViewModel()
      {
         MachineSelectCommand = new ActionCommand(OnMachineSelect);
         if (!IsDesignMode)
         {
            patternData = DependencyInjectionFactory.GetInstance<IPatternData>();
            // Fills the pattern's color table from the template, so that ColorPatches and the
            // later default-color lookup find entries.
            DependencyInjectionFactory.GetInstance<ITemplateManager>().LoadSpezificTemplate(patternData.Tables, TableKind.Color);
            startConfigControl = DependencyInjectionFactory.GetInstance<IStartConfigRefController>();
            IStartDataRef startData = DependencyInjectionFactory.GetInstance<IStartDataRef>();
            // Init receives the start data first. The configuration flags set below apply to the
            // initialized controller.
            startConfigControl.Init(startData);
            startConfigControl.Configuration.ShowEmptyEntries = false;
            startConfigControl.Configuration.CanChangeCombSetting = true;
            // The visible root and the current folder are both set to the filling-element folder,
            // so the selector opens in that folder and shows nothing above it.
            fillKeSelectorController.VisibleRootId = IoConstants.FillingElementFolderId;
            fillKeSelectorController.FolderId = IoConstants.FillingElementFolderId;
            OnPropertyChanged(() => ColorPatches);
            DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter = patternData;
            AllColorTypesColorSelectionController = DependencyInjectionFactory.GetInstance<IAllColorTypesColorSelectionController>();
            // The color controller may be unregistered. Everything color-related in this class
            // then skips its work, and ColorTypes stays unset.
            if (AllColorTypesColorSelectionController != null)
            {
               AllColorTypesColorSelectionController.ShowEmptyColor = true;
               AllColorTypesColorSelectionController.ShowYarnColor = true;
               AllColorTypesColorSelectionController.ShowMagazineColor = true;
               AllColorTypesColorSelectionController.ShowYarnCarrierColor = true;
               AllColorTypesColorSelectionController.ShowAllYarnCarrier = true;
               AllColorTypesColorSelectionController.Init();
               // The view binds to a list of controllers, so the single controller is wrapped in a
               // one-item list.
               ColorTypes = new List<IAllColorTypesColorSelectionController> { AllColorTypesColorSelectionController };
            }

            // Stored machine XML is applied first. Load then reads the machine's clamp
            // configuration and comb type to set up the start control before it restores the other
            // values.
            LoadMcData(NewPatternDialog.InterProcessData.GetViewModelDataNewPatternSerializeMcData());
            Load(NewPatternDialog.InterProcessData.GetViewModelDataNewPatternSerialize());
            // Cleanup removes this handler again. Without that, a closed dialog would keep
            // receiving database-change notifications.
            NewPatternDialog.InterProcessData[IPKeyVersionIndependent.KeDbDataChanged] += Monitor_KeDbDataChanged;
         }
      }

      [CanBeNull]
      public IAllColorTypesColorSelectionController AllColorTypesColorSelectionController { get; set; }

      /// <summary>
      /// Builds a new list on every read by probing color indexes 1 through 11 (the loop stops
      /// before 12) with the key from CreateColorKey(Key16.Empty, index, 0). Indexes missing from
      /// the table are skipped. For example, a table holding only colors 1 to 3 yields three
      /// patches. When PatternData is null, the null-conditional makes every lookup null, so the
      /// list is empty.
      /// </summary>
      public IEnumerable<ITableItemColor> ColorPatches
      {
         get
         {
            var list = new List<ITableItemColor>();
            for (ushort colorIndex = 1; colorIndex < 12; ++colorIndex)
            {
               Key16 colorKey = ColorTableKeyExtension.CreateColorKey(Key16.Empty, colorIndex, 0);
               ITableItemColor color = PatternData?.Tables.TableOf<ITableColor>(TableKind.Color).Get(colorKey);
               if (color != null)
               {
                  list.Add(color);
               }
            }

            return list;
         }
      }

      public IList<IAllColorTypesColorSelectionController> ColorTypes { get; set; }

      /// <summary>
      /// Each image property loads its vector graphic again on every read. The bitmap variants
      /// render it at 16 by 16 pixels.
      /// </summary>
      public BitmapSource DialogImage
      {
         get { return ImageLibrary.LoadVectorGraphic("PatternRed16").CreateBitmap(16, 16); }
      }

      public DrawingBrush FfImage
      {
         get { return ImageLibrary.LoadVectorGraphic("FullyFashion16"); }
      }

      public DrawingBrush FfImageWhite
      {
         get { return ImageLibrary.LoadVectorGraphic("FullyFashion16_White"); }
      }

      public IKnittingElementSelectorController FillKeSelectorController
      {
         get { return fillKeSelectorController; }
      }

      /// <summary>
      /// Setting false selects Kw, because the fabric type has exactly these two outcomes here. The
      /// new type is pushed into the start configuration before every property is refreshed.
      /// </summary>
      public bool IsFullyFashion
      {
         get { return selectedFabricType == FabricType.FullyFashion; }
         set
         {
            selectedFabricType = value ? FabricType.FullyFashion : FabricType.Kw;
            startConfigControl.DirectValues.SelectedFabricType = selectedFabricType;
            this.OnAllPropertiesChanged();
         }
      }

      /// <summary>
      /// Acts only on true. Radio-style bindings set the old option to false when a new one is
      /// checked, and ignoring that false keeps the new choice from being undone. Setting true
      /// fixes both the technology and the fabric type.
      /// </summary>
      public bool IsFullyFashion1x1
      {
         get { return selectedKnittingTechnologyForFf == KnittingTechnology.OneXOne && selectedFabricType == FabricType.FullyFashion; }
         set
         {
            if (!value)
            {
               return;
            }

            selectedKnittingTechnologyForFf = KnittingTechnology.OneXOne;
            selectedFabricType = FabricType.FullyFashion;

            this.OnAllPropertiesChanged();
         }
      }

      /// <summary>
      /// Same pattern as IsFullyFashion1x1, but it selects AllNeedles for the fully-fashion
      /// technology.
      /// </summary>
      public bool IsFullyFashionAllNeedles
      {
         get { return selectedKnittingTechnologyForFf == KnittingTechnology.AllNeedles && selectedFabricType == FabricType.FullyFashion; }
         set
         {
            if (!value)
            {
               return;
            }

            selectedKnittingTechnologyForFf = KnittingTechnology.AllNeedles;
            selectedFabricType = FabricType.FullyFashion;

            this.OnAllPropertiesChanged();
         }
      }

      /// <summary>
      /// Set to true by OnMachineSelect after a machine is accepted. As an auto property it raises
      /// no change notification of its own.
      /// </summary>
      public bool IsFullyFashionFocused { get; set; }

      /// <summary>
      /// Mirror of IsFullyFashion: setting false selects fully fashion.
      /// </summary>
      public bool IsKw
      {
         get { return selectedFabricType == FabricType.Kw; }
         set
         {
            selectedFabricType = value ? FabricType.Kw : FabricType.FullyFashion;
            startConfigControl.DirectValues.SelectedFabricType = selectedFabricType;
            this.OnAllPropertiesChanged();
         }
      }

      /// <summary>
      /// Acts only on true, for the same radio-style reason as IsFullyFashion1x1. It changes only
      /// the Kw technology field.
      /// </summary>
      public bool IsKw1x1
      {
         get { return selectedKnittingTechnologyForKw == KnittingTechnology.OneXOne && selectedFabricType == FabricType.Kw; }
         set
         {
            if (value)
            {
               selectedKnittingTechnologyForKw = KnittingTechnology.OneXOne;
               selectedFabricType = FabricType.Kw;
               this.OnAllPropertiesChanged();
            }
         }
      }

      public bool IsKwAllNeedles
      {
         get { return selectedKnittingTechnologyForKw == KnittingTechnology.AllNeedles && selectedFabricType == FabricType.Kw; }
         set
         {
            if (value)
            {
               selectedKnittingTechnologyForKw = KnittingTechnology.AllNeedles;
               selectedFabricType = FabricType.Kw;
               this.OnAllPropertiesChanged();
            }
         }
      }

      /// <summary>
      /// Read on each access from the FullMode right, not from any state in this view model.
      /// </summary>
      public bool IsKwEnabled
      {
         get { return AccessSecurity.IsRightGranted(SecurityRights.FullMode); }
      }

      public BitmapSource KeDropImage
      {
         get { return ImageLibrary.LoadVectorGraphic("KnittingElementDrop16").CreateBitmap(16, 16); }
      }

      public DrawingBrush KwImage
      {
         get { return ImageLibrary.LoadVectorGraphic("KW16"); }
      }

      public DrawingBrush KwImageWhite
      {
         get { return ImageLibrary.LoadVectorGraphic("KW16_White"); }
      }

      /// <summary>
      /// Empty in design mode. OnMachineSelect and LoadMcData raise its change notification after
      /// the machine changes.
      /// </summary>
      public string MachineDataFullName
      {
         get
         {
            return PatternData != null
               ? PatternData.MachineData.Attrib.BaseData.FullName
               : string.Empty;
         }
      }

      public ActionCommand MachineSelectCommand { get; private set; }

      public BitmapSource McSelectImage
      {
         get { return ImageLibrary.LoadVectorGraphic("SelectMachine16").CreateBitmap(16, 16); }
      }

      public IPatternData PatternData
      {
         get { return patternData; }
      }

      public int PatternHeight
      {
         get { return patternHeight; }
         set
         {
            if (patternHeight != value)
            {
               patternHeight = value;
               OnAutoPropertyChanged();
            }
         }
      }

      /// <summary>
      /// Chooses between two translation keys based on IsKw. Every fabric-type setter refreshes all
      /// properties, so the label follows the selection.
      /// </summary>
      public string PatternHeightLabel
      {
         get { return IsKw ? Translation["DialogNewPattern_HeightKw"].ToString() : Translation["DialogNewPattern_Height"].ToString(); }
      }

      public int PatternHeightMaximum
      {
         get { return rangesDistributor.Pattern_MaxRows; }
      }

      public int PatternWidth
      {
         get { return patternWidth; }
         set
         {
            if (patternWidth != value)
            {
               patternWidth = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public int PatternWidthMaximum
      {
         get { return rangesDistributor.Pattern_MaxNeedles; }
      }

      /// <summary>
      /// Returns a new command instance on each read. Executing it only forwards the color to the
      /// color controller.
      /// </summary>
      public ActionCommand<ITableItemColor> SelectColorCommand
      {
         get { return new ActionCommand<ITableItemColor>(OnSelectColorCommandExecute); }
      }

      public FabricType SelectedFabricType
      {
         get { return selectedFabricType; }
      }

      /// <summary>
      /// The start controller's View is expected to be a UserControl. The cast throws on any other
      /// type.
      /// </summary>
      public UserControl StartConfigControl
      {
         get { return (UserControl)startConfigControl.View; }
      }

      /// <summary>
      /// Removes the inter-process subscription first, then releases the selector, the start
      /// controller and the optional color controller, and lets the base class finish last.
      /// </summary>
      public override void Cleanup()
      {
         NewPatternDialog.InterProcessData[IPKeyVersionIndependent.KeDbDataChanged] -= Monitor_KeDbDataChanged;

         fillKeSelectorController.Cleanup();
         startConfigControl.Cleanup();
         AllColorTypesColorSelectionController?.Cleanup();
         base.Cleanup();
      }

      /// <summary>
      /// When a machine is set, the dialog's OK result is the result of CreatePattern. That is
      /// false when inserting the start fails, which also keeps the dialog open.
      /// </summary>
      protected override bool OnOk()
      {
         if (!ValidateMachineData())
         {
            // A missing machine returns false and keeps the dialog open; the message box has
            // already informed the user.
            return false;
         }

         return CreatePattern();
      }

      /// <summary>
      /// Only checks that a help system is registered and fails the contract if not. It then opens
      /// the browser at the topic address built from GetHelpTopic().
      /// </summary>
      protected override void ShowHelpCommand_Execute()
      {
         if (DependencyInjectionFactory.GetInstance<IHelpSystem>() == null)
         {
            throw StandardExceptions.ContractFailure<IHelpSystem>();
         }

         ProcessStarter.StartBrowser(HelpUriBuilder.ToTopic(GetHelpTopic().TopicId));
      }

      /// <summary>
      /// Reads all pending change messages from inter-process data as one multi-message. The
      /// message is published only when parsing returns something.
      /// </summary>
      private void Monitor_KeDbDataChanged(Enum key)
      {
         var keDbDataMultiChangedMessage = KeDbDataMultiChangedMessage.Parse(DependencyInjectionFactory.GetInstance<IInterProcessData>().GetKeDbDataChangedMessages());
         if (keDbDataMultiChangedMessage != null)
         {
            EventAggregator.Publish(keDbDataMultiChangedMessage, false, "Monitor_KeDbDataChanged");
         }
      }

      /// <summary>
      /// The selection dialog edits a separate IMachineData that has been initialized from the
      /// pattern's machine. The pattern's own machine data is re-initialized from it only on OK.
      /// Cancel therefore leaves the pattern unchanged, and the dialog is cleaned up on both paths.
      /// </summary>
      private void OnMachineSelect()
      {
         IMachineSelectionDialog dlg = DependencyInjectionFactory.GetInstance<IMachineSelectionDialog>();
         IMachineData machineData = DependencyInjectionFactory.GetInstance<IMachineData>();
         machineData.Init(PatternData.MachineData);
         dlg.MachineData = machineData;
         dlg.DoModal(Dialog);
         if (dlg.ExitState == DialogExitState.OK)
         {
            PatternData.MachineData.Init(machineData);

            ITemplateManager templateManager = DependencyInjectionFactory.GetInstance<ITemplateManager>();
            // A new machine requires the color and yarn-carrier tables to be reloaded from their
            // templates. The start controller is then reconfigured for the new machine's clamp
            // configuration and comb type.
            templateManager.LoadSpezificTemplate(PatternData.Tables, TableKind.Color);
            templateManager.LoadSpezificTemplate(PatternData.Tables, TableKind.Yc);
            startConfigControl.SetMachineConfiguration(patternData.MachineData.Attrib.Clamp.UsedConfig, patternData.MachineData.Attrib.Comb.TypeId);
            OnPropertyChanged(() => MachineDataFullName);
            IsFullyFashionFocused = true;
         }

         dlg.Cleanup();
      }

      /// <summary>
      /// Does nothing when no color controller is registered.
      /// </summary>
      private void OnSelectColorCommandExecute(ITableItemColor color)
      {
         if (AllColorTypesColorSelectionController != null)
         {
            AllColorTypesColorSelectionController.SelectedColor = color;
         }
      }

      /// <summary>
      /// Builds the pattern in a fixed order. Default colors and needle actions are set before
      /// PatternData.CreatePattern allocates the grid. Templates, comb and clamp data, the filling
      /// element and the 1x1 conversion follow. The start comes next, and only after it the pickup
      /// and the needle-bed center, which read the grid's final needle count. Data-change events
      /// stay off throughout. Returns false only when the start cannot be inserted.
      /// </summary>
      private bool CreatePattern()
      {
         oldIsDataChangeEventEnabledFlag = ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled;
         // Turned off for the whole build. Both return paths below write the saved value back.
         ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled = false;

         CreatePatternInsertYarnColor();

         // Also sets the default needle actions. The element it returns is passed on to
         // CreatePatternInsertFillingKnittingElement once the grid and templates exist.
         IFatElementBase fillingFatElement = CreatePatternInsertNeedleAction();

         // Allocates the grid. Templates are loaded only after this call, once the pattern has its
         // size.
         CreatePatternHeightWidth();

         DependencyInjectionFactory.GetInstance<ITemplateManager>().LoadTemplates(PatternData);

         CreatePatternInsertCombAndClampData();

         CreatePatternInsertFillingKnittingElement(fillingFatElement);

         // The 1x1 conversion runs after the filling element is inserted, so it also covers the
         // inserted stitches.
         CreatePatternChangeToOneXOne();

         // A failed start shows an error, restores the event flag and returns false. The steps
         // that follow, including the saving of settings, are skipped.
         if (!CreatePatternInsertStart())
         {
            LanvemexMessageBox.Show(
               TranslationManager.Translation["NewPatternDialog_MsgBox_ErrorInsertStart"].ToString(),
               TranslationManager.Translation["Error"].ToString(),
               MessageBoxButton.OK,
               MessageBoxImage.Hand);
            ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled = oldIsDataChangeEventEnabledFlag;
            return false;
         }

         CreatePatternInsertPickupAfterPressOff();

         // Runs after the start has been inserted, because CreatePatternInsertStart can add
         // needles at both ends and so change NrOfNeedles.
         CreatePatternSetNeedleBedCenter();

         // Undo stays disabled from CreatePatternInsertCombAndClampData until this point, so the
         // building steps above are not recorded for undo.
         PatternData.MetaData.IsRecolorSecureYarnInsertion = true;
         PatternData.MetaData.RecolorFancyMode = FancyStitchMode.ByFilling;

         PatternData.DesignStateData.IsUndoAbility = true;

         PatternData.MetaData.FabricType = SelectedFabricType;
         // The first region takes the technology stored for the chosen fabric type. For example,
         // Kw with Kw set to AllNeedles gives AllNeedles, whatever the fully-fashion field holds.
         PatternData.DesignStateData.Regions.First().KnittingTechnology = SelectedFabricType == FabricType.FullyFashion ? selectedKnittingTechnologyForFf : selectedKnittingTechnologyForKw;

         // The name comes from an inter-process counter. If the counter returns 5, the name is
         // "Noname5".
         PatternData.MetaData.Name = "Noname" + NewPatternDialog.InterProcessData.GetIncreasedNextPatternNumber();

         CreatePatternLoadGlobalSintralFunction();

         // Called only after every building step, so the change state starts from the finished
         // pattern.
         PatternData.DesignStateData.ResetChanges();

         ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled = oldIsDataChangeEventEnabledFlag;

         // Fetches the factory's view model for the new pattern's color table and removes it from
         // the factory.
         IColorViewModel colorViewModel = ViewModel.Factory.GetColorViewModel(patternData.Tables.TableOf<ITableColor>(TableKind.Color));
         ViewModel.Factory.RemoveViewModel(colorViewModel);

         // Settings are stored only on success. The next dialog then opens with the values that
         // produced this pattern, including the dialog height.
         NewPatternDialog.InterProcessData.SetViewModelDataNewPatternSerialize(Save());
         NewPatternDialog.InterProcessData.SetViewModelDataNewPatternSerializeMcData(SaveMcData());
         NewPatternDialog.InterProcessData.SetNewPatternDialogHeight(Dialog.ActualHeight);

         SaveNewRegionData();
         return true;
      }

      /// <summary>
      /// Only fully fashion with 1x1 is converted here. The first region is overwritten with the
      /// OneXOne technology. Kw 1x1 reaches the region only through the technology set in
      /// CreatePattern.
      /// </summary>
      private void CreatePatternChangeToOneXOne()
      {
         if (IsFullyFashion1x1)
         {
            ITechnic1x1 technic1X1 = DependencyInjectionFactory.GetInstance<ITechnic1x1>();
            technic1X1.Pattern = PatternData;
            technic1X1.IsOverwriteRegion = true;
            technic1X1.Execute(PatternData.DesignStateData.Regions.First(), KnittingTechnology.OneXOne, false);
         }
      }

      /// <summary>
      /// Widens the grid by the doubling excess on both sides when plain doubling is used. Example:
      /// width 100, left 3 and right 4 give 107 needles. Fully fashion 1x1 is left out because
      /// CreatePatternInsertStart inserts the extra needles in that case.
      /// </summary>
      private void CreatePatternHeightWidth()
      {
         int width = PatternWidth;
         if (startConfigControl.StartDataRef.UseDoubling && !IsFullyFashion1x1 && !startConfigControl.StartDataRef.UseInverseDoubling)
         {
            width += startConfigControl.StartDataRef.DoublingExcessWidthLeft + startConfigControl.StartDataRef.DoublingExcessWidthRight;
         }

         PatternData.CreatePattern(width, PatternHeight);
      }

      /// <summary>
      /// Copies comb, clamp, pickup and comb-thread settings from the start configuration into the
      /// pattern's configuration. The combAndClampData copy is edited locally and only takes effect
      /// at SetCombAndClampData. UseComb and UsedCombThreadType are written straight into the
      /// configuration.
      /// </summary>
      private void CreatePatternInsertCombAndClampData()
      {
         bool useComb = startConfigControl.DirectValues.UseComb;
         bool useClamp = startConfigControl.DirectValues.UseClamp;

         IConfigurationData configuration = patternData.Configuration;
         ICombAndClampDataRw combAndClampData = configuration.CombAndClampData.GetWriteable();

         configuration.UseComb = useComb;
         combAndClampData.UseClamp = useClamp;

         // The pickup element is written only when pickup is enabled. Otherwise the configuration
         // keeps whatever element it already had.
         if (startConfigControl.DirectValues.UsePickupAfterPressOff)
         {
            combAndClampData.PickupAfterPressOffKnittingElement = startConfigControl.DirectValues.PickupAfterPressOffKnittingElement;
         }

         combAndClampData.UsePickupAfterPressOff = startConfigControl.DirectValues.UsePickupAfterPressOff;

         patternData.Configuration.UsedCombThreadType = startConfigControl.DirectValues.IsCombThreadModule ? CombThreadType.Module : CombThreadType.FourThread;
         combAndClampData.IsCombthreadModule = startConfigControl.DirectValues.IsCombThreadModule;

         // Clamping at cast-off is transferred only without the comb-thread module. With the
         // module, the value already in the configuration is kept.
         if (!startConfigControl.DirectValues.IsCombThreadModule)
         {
            combAndClampData.IsClampingAtCastOff = startConfigControl.DirectValues.IsClampingAtCastOff;
            combAndClampData.IsClampingAtCastOff = startConfigControl.DirectValues.IsClampingAtCastOff;
         }

         configuration.SetCombAndClampData(combAndClampData);

         // The yarn-carrier table is adjusted to the machine and fabric type after the comb and
         // clamp data are stored. The gauge change and the Ygnf update then work on that adjusted
         // table.
         DependencyInjectionFactory.GetInstance<IYarnCarrierDependencies>()
            .UpdateYcTableMachineDependentData(patternData.Tables, patternData.MachineData, SelectedFabricType, false);

         DependencyInjectionFactory.GetInstance<ITemplateManager>().ChangeGauge(patternData.Tables, patternData.MachineData.Attrib.Gauges.GaugeId);
         // Undo is disabled from here on while the pattern is built. CreatePattern turns it back
         // on after the building steps.
         PatternData.DesignStateData.IsUndoAbility = false;

         ConfigurationDependency.UpdateYcTableForYgnf(configuration, patternData.Tables.TableOf<ITableYc>(TableKind.Yc));
      }

      /// <summary>
      /// Acts only when the filling element is a knitting element. Null and other element kinds,
      /// such as plain needle actions, are covered by the defaults from
      /// CreatePatternInsertNeedleAction. The element is localized, cut to one region and tiled
      /// over the whole grid.
      /// </summary>
      private void CreatePatternInsertFillingKnittingElement([CanBeNull] IFatElementBase fillingFatElement)
      {
         var localizer = DependencyInjectionFactory.GetInstance<ILocalizer>();
         if (fillingFatElement is IFatKnittingElement fke)
         {
            IKnittingElementHost host = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
            host.KnittingElement = fke.KnittingElementData;
            // Region choice: the first region's technology gives the starting value. A technology
            // stored on the selector replaces it, and mirroring then picks the right-hand variant.
            // For example, OneXOne mirrored gives RegionId1x1L1Right, while any other technology
            // unmirrored gives RegionIdStandardLeft.
            var leftRegionId = PatternData.DesignStateData.Regions.First().KnittingTechnology == KnittingTechnology.OneXOne
                  ? KnittingElementRegions.RegionId1x1L1Left
                  : KnittingElementRegions.RegionIdStandardLeft;
            UnionKeyOrId? fillElementId = fillKeSelectorController.KeyOrId;
            if (fillElementId.HasValue && fillElementId.Value.KnittingTechnology != null)
            {
               leftRegionId = fillElementId.Value.KnittingTechnology == KnittingTechnology.OneXOne
                                 ? KnittingElementRegions.RegionId1x1L1Left
                                 : KnittingElementRegions.RegionIdStandardLeft;
               if (fillElementId.Value.MirrorKind == MirrorKind.Mirrored)
               {
                  leftRegionId = fillElementId.Value.KnittingTechnology == KnittingTechnology.OneXOne
                                    ? KnittingElementRegions.RegionId1x1L1Right
                                    : KnittingElementRegions.RegionIdStandardRight;
               }
            }

            // Localization runs on the whole element before GetRegionizedKnittingElement takes one
            // region from it.
            localizer.LocalizeKnittingElement(host.KnittingElement, PatternData);

            var regionized = host.GetRegionizedKnittingElement(leftRegionId);

            IKEInsert insert = DependencyInjectionFactory.GetInstance<IKEInsert>();
            insert.IsTechnicMode = false;
            insert.UseTransparency = false;

            IKEIStruct struc = DependencyInjectionFactory.GetInstance<IKEIStruct>();
            struc.DestStateData = PatternData.DesignStateData;
            struc.KEStateData = regionized.StateData;

            // With plain doubling, tiling starts after the left excess, so the filling lines up
            // with the pattern width and the widened edges are not filled.
            var x = 0;
            if (startConfigControl.StartDataRef.UseDoubling && !startConfigControl.StartDataRef.UseInverseDoubling)
            {
               x = startConfigControl.StartDataRef.DoublingExcessWidthLeft;
            }

            // One horizontal band of copies per element height, and enough copies per band to
            // cover PatternWidth. Example: width 100 with an 8-needle element gives ceil(12.5) =
            // 13 copies, and height 100 with a 6-row element gives bands at rows 0, 6, …, 96,
            // which is 17 bands.
            for (var y = 0; y < patternHeight; y += regionized.StateData.NrOfDesignRows)
            {
               struc.XYTo = new Position<int>(x, y);
               insert.InsertTo(struc, (int)Math.Ceiling((double)PatternWidth / regionized.StateData.NrOfNeedles), NeedleDataKind.NeedleActionsFront | NeedleDataKind.NeedleActionsRear | NeedleDataKind.ColorIndexesFront | NeedleDataKind.ColorIndexesRear);
            }

            // Marks the regionized element as used.
            regionized.MetaData.IsUsed = true;
         }
      }

      /// <summary>
      /// Resolves the selected filling element through the allocation table, following a link to
      /// its source element. When the element is a needle action, its front and rear actions become
      /// the pattern's default needle actions. Returns null when nothing is selected, and otherwise
      /// the resolved element, which may itself be null.
      /// </summary>
      [CanBeNull]
      private IFatElementBase CreatePatternInsertNeedleAction()
      {
         UnionKeyOrId? id = fillKeSelectorController.KeyOrId;
         if (id.HasValue)
         {
            IFatElementBase fillingFatElement = fat.GetFatElement(id.Value.Id);
            var fatLink = fillingFatElement as IFatLink;
            if (fatLink != null)
            {
               fillingFatElement = fatLink.SourceFatElement;
            }

            if (fillingFatElement != null)
            {
               // Looks the resolved element up again by its own id, so that a link's source is
               // also checked for being a needle action.
               var knittingElementNa = fat.GetFatElement(fillingFatElement.Id) as IFatNeedleAction;
               if (knittingElementNa != null)
               {
                  NeedleActionId actionFront = knittingElementNa.FrontNeedleAction;
                  NeedleActionId actionRear = knittingElementNa.RearNeedleAction;

                  PatternData.DesignStateData.DefaultNeedleData.DefaultNeedleActionFrontValue = actionFront;
                  PatternData.DesignStateData.DefaultNeedleData.DefaultNeedleActionRearValue = actionRear;
               }
            }

            return fillingFatElement;
         }

         return null;
      }

      /// <summary>
      /// A pickup start is inserted only when pickup is on, the comb is off and a pickup element is
      /// set. It covers the first span inside the shape of the first row and inserts no row-range
      /// marks.
      /// </summary>
      private void CreatePatternInsertPickupAfterPressOff()
      {
         IReplaceStart replaceStart = DependencyInjectionFactory.GetInstance<IReplaceStart>();

         if (startConfigControl.DirectValues.UsePickupAfterPressOff && !startConfigControl.DirectValues.UseComb)
         {
            if (!startConfigControl.DirectValues.PickupAfterPressOffKnittingElement.IsEmpty)
            {
               replaceStart.StateData = PatternData.DesignStateData;
               replaceStart.StartKeyOrId = startConfigControl.DirectValues.PickupAfterPressOffKnittingElement;
               replaceStart.InsertKeys = new List<Key16>();
               replaceStart.Kind = StartKind.PickingUp;
               var span = PatternData.DesignStateData.Rows.First().GetInsideShapeSpans(false).First();
               replaceStart.FromPos = span.Start;
               replaceStart.Length = span.Count;
               replaceStart.InsertStart();
            }
         }
      }

      /// <summary>
      /// With UseStart off this succeeds without changing the grid. For fully fashion 1x1 with
      /// plain doubling, needles are inserted at both edges, twice the excess on each side.
      /// Example: left 3 and right 4 add 8 needles at the right edge first, then 6 at position 0.
      /// </summary>
      private bool CreatePatternInsertStart()
      {
         if (startConfigControl.DirectValues.UseStart)
         {
            if (IsFullyFashion1x1 && startConfigControl.StartDataRef.UseDoubling && !startConfigControl.StartDataRef.UseInverseDoubling)
            {
               PatternData.DesignStateData.InsertNeedles(
                  PatternData.DesignStateData.NrOfNeedles - 1,
                  startConfigControl.StartDataRef.DoublingExcessWidthRight * 2,
                  true,
                  false,
                  false);
               PatternData.DesignStateData.InsertNeedles(
                  0,
                  startConfigControl.StartDataRef.DoublingExcessWidthLeft * 2,
                  false,
                  false,
                  false);
            }

            return InsertStart(0);
         }

         return true;
      }

      /// <summary>
      /// Without a selected color, the default color indexes keep their current values. The chosen
      /// color becomes the default for both needle beds and is marked as used in the color table.
      /// </summary>
      private void CreatePatternInsertYarnColor()
      {
         if (AllColorTypesColorSelectionController?.SelectedColor != null)
         {
            PatternData.DesignStateData.DefaultNeedleData.DefaultColorIndexFrontValue = AllColorTypesColorSelectionController.SelectedColor.Key;
            PatternData.DesignStateData.DefaultNeedleData.DefaultColorIndexRearValue = AllColorTypesColorSelectionController.SelectedColor.Key;
            PatternData.Tables.TableOf<ITableColor>(TableKind.Color).SetUsed(AllColorTypesColorSelectionController.SelectedColor.Key, true);
         }
      }

      /// <summary>
      /// The global function of the first region is updated only when the comb-thread module is not
      /// in use.
      /// </summary>
      private void CreatePatternLoadGlobalSintralFunction()
      {
         if (!PatternData.Configuration.CombAndClampData.IsCombthreadModule)
         {
            DependencyInjectionFactory.GetInstance<ISintralFunctions>().UpdateGlobalFunction(PatternData.DesignStateData.Regions.First());
         }
      }

      /// <summary>
      /// The center column is the one whose ColumnNumber is half the needle count, rounded away
      /// from zero. Example: 107 needles give 53.5, so column 54; 100 needles give column 50. Grids
      /// with fewer than 2 needles, or with no column of that number, are left unmarked.
      /// </summary>
      private void CreatePatternSetNeedleBedCenter()
      {
         if (PatternData.DesignStateData.NrOfNeedles >= 2)
         {
            var centerNumber = (int)Math.Round(PatternData.DesignStateData.NrOfNeedles / 2.0, MidpointRounding.AwayFromZero);
            IColumnData column = PatternData.DesignStateData.Columns.FirstOrDefault(
               column1 => column1.ColumnNumber == centerNumber);
            if (column != null)
            {
               column.IsNeedleBedCenter = true;
            }
         }
      }

      /// <summary>
      /// Returns false only without pattern data. An empty start element counts as success with
      /// nothing inserted. Otherwise the start covers the first inside-shape span of the first row.
      /// </summary>
      private bool InsertStart(int regionIndex)
      {
         if (PatternData == null)
         {
            return false;
         }

         if (startConfigControl.StartDataRef.StartElementKeyOrId.IsEmpty)
         {
            return true;
         }

         // Takes the selected mark of each row-range-mark group that has items. Groups without
         // items are left out.
         var startRowRangeMarkKeys =
            startConfigControl.DirectValues.RowRangeMarks.Where(item => item.HasItems)
            .Select(item => item.SelectedRowRangeMark).ToArray();

         IReplaceStart replaceStart = DependencyInjectionFactory.GetInstance<IReplaceStart>();
         replaceStart.StateData = PatternData.DesignStateData;
         replaceStart.StartKeyOrId = startConfigControl.StartDataRef.StartElementKeyOrId;
         replaceStart.InsertKeys = startRowRangeMarkKeys;
         replaceStart.Kind = StartKind.Start;
         replaceStart.RegionIndex = regionIndex;
         replaceStart.UseDoubling = startConfigControl.StartDataRef.UseDoubling;
         replaceStart.UseInverseDoubling = startConfigControl.StartDataRef.UseInverseDoubling;
         // Plain doubling takes precedence when both flags are set. It then uses the doubling
         // element, and inverse doubling uses its own element with the same excess widths. With
         // neither flag set, no doubling values are passed on.
         if (startConfigControl.StartDataRef.UseDoubling)
         {
            replaceStart.DoublingExceedsLeft = startConfigControl.StartDataRef.DoublingExcessWidthLeft;
            replaceStart.DoublingExceedsRight = startConfigControl.StartDataRef.DoublingExcessWidthRight;
            replaceStart.DoublingKeId = startConfigControl.StartDataRef.DoublingElementKeyOrId;
         }
         else if (startConfigControl.StartDataRef.UseInverseDoubling)
         {
            replaceStart.DoublingExceedsLeft = startConfigControl.StartDataRef.DoublingExcessWidthLeft;
            replaceStart.DoublingExceedsRight = startConfigControl.StartDataRef.DoublingExcessWidthRight;
            replaceStart.DoublingKeId = startConfigControl.StartDataRef.InverseDoublingElementKeyOrId;
         }

         Lanvemex.Components.Data.Span<int> span = PatternData.DesignStateData.Rows.First().GetInsideShapeSpans(false).First();
         replaceStart.FromPos = span.Start;
         replaceStart.Length = span.Count;
         replaceStart.InsertStart();

         return true;
      }

      /// <summary>
      /// A machine counts as selected only when its id is non-zero and its type name is non-empty.
      /// </summary>
      private bool ValidateMachineData()
      {
         int machineId = patternData.MachineData.Attrib.BaseData.DalranixMcId;
         if (machineId == 0 || string.IsNullOrEmpty(patternData.MachineData.Attrib.BaseData.TypeName))
         {
            // "No machine selected"
            LanvemexMessageBox.Show(
               TranslationManager.Translation["Dialogs_LanvemexMessageBox_TextNoMachineSelected"].ToString(),
               TranslationManager.Translation["Error"].ToString(),
               MessageBoxButton.OK,
               MessageBoxImage.Hand);
            return false;
         }

         return true;
      }

      #region Dialog Persistence

      /// <summary>
      /// Keys of the stored settings string. They are written through the enum's ToString and read
      /// back with Enum.TryParse, so the member names form the stored format and renaming one makes
      /// older stored entries be ignored. The numeric values are not stored. IsRs17 holds the
      /// clamping-at-cast-off flag.
      /// </summary>
      private enum LoadSaveAttribute
      {
         PatternHeight = 0,
         PatternWidth,

         SelectedKnittingTechnologyForFF,
         SelectedKnittingTechnologyForKw,
         SelectedFabricType,

         YarnColorItem,

         FillKnittingElementKeyOrId,
         FillKnittingElementKeyOrId_KnittingTechnology,
         FillKnittingElementKeyOrId_MirrorKind,

         UseComb,
         IsCombthreadModule,
         IsRs17,
         UseClamp,

         UsePickupAfterPressOff,
         PickupAfterPressOffKnittingElement,
         PickupAfterPressOffKnittingElement_KnittingTechnology,
         PickupAfterPressOffKnittingElement_MirrorKind,

         UseStart,
         IsStartExpanded,
         StartKnittingElement,
         StartKnittingElement_KnittingTechnology,
         StartKnittingElement_MirrorKind,
         StartRowRangeMarks,

         UseDoubling,
         DoublingKELastDBDir,
         InverseDoublingKeLastDbDir,
         DoublingKnittingElement,
         DoublingKnittingElement_KnittingTechnology,
         DoublingKnittingElement_MirrorKind,
         DoublingExceedsLeft,
         DoublingExceedsRight,
         IsDoublingExceedsSameValueBothSides,
         InverseDoublingKnittingElement,
         InverseDoublingKnittingElement_KnittingTechnology,
         InverseDoublingKnittingElement_MirrorKind,
         InverseDoublingExceedsLeft,
         InverseDoublingExceedsRight,
         IsInverseDoublingExceedsSameValueBothSides,
      }

      /// <summary>
      /// Appends one entry as "Name=value;", for example "PatternHeight=100;". Load accepts only
      /// entries with exactly one '=', so a value must not contain '=' or ';'.
      /// </summary>
      private void AppendContent(System.Text.StringBuilder stringBuilder, LoadSaveAttribute attribute, string value)
      {
         stringBuilder.Append(attribute + "=" + value);
         stringBuilder.Append(";");
      }

      /// <summary>
      /// Configures the start control for the current machine, then applies each "Name=value" entry
      /// in stored order. Unknown names, the empty piece after the final ';' and entries without
      /// exactly one '=' are skipped. Each _KnittingTechnology or _MirrorKind entry rebuilds the
      /// KeyOrId read at that moment, so it has to follow its base entry, which Save guarantees.
      /// </summary>
      private void Load(string content)
      {
         IMcAttrib mcAttribute = patternData.MachineData.Attrib;
         startConfigControl.SetMachineConfiguration(mcAttribute.Clamp.UsedConfig, mcAttribute.Comb.TypeId);

         IEnumerable<string[]> relations = content.Split(';').Select(item => item.Split('='));
         foreach (string[] relation in relations)
         {
            LoadSaveAttribute parsedAttribute;
            if (Enum.TryParse(relation[0], out parsedAttribute) && relation.Length == 2)
            {
               switch (parsedAttribute)
               {
                  case LoadSaveAttribute.PatternHeight:
                  {
                     PatternHeight = int.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.PatternWidth:
                  {
                     PatternWidth = int.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.SelectedKnittingTechnologyForFF:
                  {
                     selectedKnittingTechnologyForFf = (KnittingTechnology)Enum.Parse(typeof(KnittingTechnology), relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.SelectedKnittingTechnologyForKw:
                  {
                     selectedKnittingTechnologyForKw = (KnittingTechnology)Enum.Parse(typeof(KnittingTechnology), relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.SelectedFabricType:
                  {
                     // The stored value says whether the fabric type is Kw: "True" selects Kw and
                     // "False" selects fully fashion. The setters also push the type into the
                     // start configuration.
                     if (bool.Parse(relation[1]))
                     {
                        IsKw = true;
                     }
                     else
                     {
                        IsFullyFashion = true;
                     }

                     break;
                  }

                  case LoadSaveAttribute.YarnColorItem:
                  {
                     // The color is looked up by key in the pattern's color table. A key not found
                     // there leaves the controller with a null selection, which the check after
                     // the loop replaces.
                     Key16 colorKey = Key16.Parse(relation[1]);
                     if (AllColorTypesColorSelectionController != null)
                     {
                        AllColorTypesColorSelectionController.SelectedColor = PatternData.Tables.TableOf<ITableColor>(TableKind.Color).Get(colorKey);
                     }

                     break;
                  }

                  case LoadSaveAttribute.FillKnittingElementKeyOrId:
                  {
                     fillKeSelectorController.KeyOrId = UnionKeyOrId.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.FillKnittingElementKeyOrId_KnittingTechnology:
                  {
                     if (Enum.TryParse(relation[1], out KnittingTechnology technology))
                     {
                        // Reads KeyOrId.Value, so this entry requires the
                        // FillKnittingElementKeyOrId entry to have been applied before it.
                        fillKeSelectorController.KeyOrId = new UnionKeyOrId(fillKeSelectorController.KeyOrId.Value, technology);
                     }

                     break;
                  }

                  case LoadSaveAttribute.FillKnittingElementKeyOrId_MirrorKind:
                  {
                     if (Enum.TryParse(relation[1], out MirrorKind mirrorKind))
                     {
                        fillKeSelectorController.KeyOrId = new UnionKeyOrId(fillKeSelectorController.KeyOrId.Value, mirrorKind);
                     }

                     break;
                  }

                  case LoadSaveAttribute.UseComb:
                  {
                     startConfigControl.DirectValues.UseComb = bool.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.IsCombthreadModule:
                  {
                     startConfigControl.DirectValues.IsCombThreadModule = bool.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.IsRs17:
                  {
                     startConfigControl.DirectValues.IsClampingAtCastOff = bool.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.UseClamp:
                  {
                     startConfigControl.DirectValues.UseClamp = bool.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.UsePickupAfterPressOff:
                  {
                     startConfigControl.DirectValues.UsePickupAfterPressOff = bool.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.PickupAfterPressOffKnittingElement:
                  {
                     // An empty stored id keeps the controller's current pickup element.
                     UnionKeyOrId id = UnionKeyOrId.Parse(relation[1]);
                     if (!id.IsEmpty)
                     {
                        startConfigControl.DirectValues.PickupAfterPressOffKnittingElement = id;
                     }

                     break;
                  }

                  case LoadSaveAttribute.PickupAfterPressOffKnittingElement_KnittingTechnology:
                  {
                     if (Enum.TryParse(relation[1], out KnittingTechnology technology))
                     {
                        startConfigControl.DirectValues.PickupAfterPressOffKnittingElement = new UnionKeyOrId(
                           startConfigControl.DirectValues.PickupAfterPressOffKnittingElement, technology);
                     }

                     break;
                  }

                  case LoadSaveAttribute.PickupAfterPressOffKnittingElement_MirrorKind:
                  {
                     if (Enum.TryParse(relation[1], out MirrorKind mirrorKind))
                     {
                        startConfigControl.DirectValues.PickupAfterPressOffKnittingElement = new UnionKeyOrId(
                           startConfigControl.DirectValues.PickupAfterPressOffKnittingElement, mirrorKind);
                     }

                     break;
                  }

                  case LoadSaveAttribute.UseStart:
                  {
                     startConfigControl.DirectValues.UseStart = bool.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.StartKnittingElement:
                  {
                     UnionKeyOrId id = UnionKeyOrId.Parse(relation[1]);
                     if (!id.IsEmpty)
                     {
                        startConfigControl.StartDataRef.StartElementKeyOrId = id;
                     }

                     break;
                  }

                  case LoadSaveAttribute.StartKnittingElement_KnittingTechnology:
                  {
                     if (Enum.TryParse(relation[1], out KnittingTechnology technology))
                     {
                        startConfigControl.StartDataRef.StartElementKeyOrId = new UnionKeyOrId(
                           startConfigControl.StartDataRef.StartElementKeyOrId, technology);
                     }

                     break;
                  }

                  case LoadSaveAttribute.StartKnittingElement_MirrorKind:
                  {
                     if (Enum.TryParse(relation[1], out MirrorKind mirrorKind))
                     {
                        startConfigControl.StartDataRef.StartElementKeyOrId = new UnionKeyOrId(
                           startConfigControl.StartDataRef.StartElementKeyOrId, mirrorKind);
                     }

                     break;
                  }

                  case LoadSaveAttribute.StartRowRangeMarks:
                  {
                     // Row-range marks are restored only when a start element is already set, so
                     // this entry must come after StartKnittingElement. The value is a list of
                     // "group:mark" pairs separated by commas. A mark is selected only when its
                     // group exists and contains a mark with that key, and the empty piece after
                     // the trailing comma is skipped.
                     if (!startConfigControl.StartDataRef.StartElementKeyOrId.IsEmpty)
                     {
                        string[] keys = relation[1].Split(",".ToCharArray());
                        foreach (string roomsRangeStartsKeyString in keys)
                        {
                           if (!string.IsNullOrEmpty(roomsRangeStartsKeyString))
                           {
                              string[] keyArray = roomsRangeStartsKeyString.Split(":".ToCharArray());
                              Key16 groupRowRangeMarksKey = Key16.Parse(keyArray[0]);
                              Key16 rowRangeMarksKey = Key16.Parse(keyArray[1]);

                              foreach (IRowRangeMarkGroupItem rowRangeMarkGroupItem in startConfigControl.DirectValues.RowRangeMarks)
                              {
                                 if (rowRangeMarkGroupItem.GroupItem.Key.Key == groupRowRangeMarksKey.Key)
                                 {
                                    foreach (ITableItemRowRangeMarkViewModel rowRangeMarkViewModel in rowRangeMarkGroupItem)
                                    {
                                       if (rowRangeMarkViewModel.Key.Key == rowRangeMarksKey.Key)
                                       {
                                          rowRangeMarkGroupItem.SelectedRowRangeMark = rowRangeMarksKey;
                                          break;
                                       }
                                    }
                                 }
                              }
                           }
                        }
                     }

                     break;
                  }

                  case LoadSaveAttribute.UseDoubling:
                  {
                     startConfigControl.StartDataRef.UseDoubling = false;

                     break;
                  }

                  case LoadSaveAttribute.DoublingKnittingElement:
                  {
                     UnionKeyOrId id = UnionKeyOrId.Parse(relation[1]);
                     if (!id.IsEmpty)
                     {
                        startConfigControl.StartDataRef.DoublingElementKeyOrId = id;
                     }

                     break;
                  }

                  case LoadSaveAttribute.InverseDoublingKnittingElement:
                  {
                     UnionKeyOrId id = UnionKeyOrId.Parse(relation[1]);
                     if (!id.IsEmpty)
                     {
                        startConfigControl.StartDataRef.InverseDoublingElementKeyOrId = id;
                     }

                     break;
                  }

                  case LoadSaveAttribute.DoublingKnittingElement_KnittingTechnology:
                  {
                     if (Enum.TryParse(relation[1], out KnittingTechnology technology))
                     {
                        startConfigControl.StartDataRef.DoublingElementKeyOrId = new UnionKeyOrId(
                           startConfigControl.StartDataRef.DoublingElementKeyOrId, technology);
                     }

                     break;
                  }

                  case LoadSaveAttribute.DoublingKnittingElement_MirrorKind:
                  {
                     if (Enum.TryParse(relation[1], out MirrorKind mirrorKind))
                     {
                        startConfigControl.StartDataRef.DoublingElementKeyOrId = new UnionKeyOrId(
                           startConfigControl.StartDataRef.DoublingElementKeyOrId, mirrorKind);
                     }

                     break;
                  }

                  case LoadSaveAttribute.InverseDoublingKnittingElement_KnittingTechnology:
                  {
                     if (Enum.TryParse(relation[1], out KnittingTechnology technology))
                     {
                        startConfigControl.StartDataRef.InverseDoublingElementKeyOrId = new UnionKeyOrId(
                           startConfigControl.StartDataRef.InverseDoublingElementKeyOrId, technology);
                     }

                     break;
                  }

                  case LoadSaveAttribute.InverseDoublingKnittingElement_MirrorKind:
                  {
                     if (Enum.TryParse(relation[1], out MirrorKind mirrorKind))
                     {
                        startConfigControl.StartDataRef.InverseDoublingElementKeyOrId = new UnionKeyOrId(
                           startConfigControl.StartDataRef.InverseDoublingElementKeyOrId, mirrorKind);
                     }

                     break;
                  }

                  case LoadSaveAttribute.DoublingExceedsLeft:
                  {
                     startConfigControl.StartDataRef.DoublingExcessWidthLeft = ushort.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.DoublingExceedsRight:
                  {
                     startConfigControl.StartDataRef.DoublingExcessWidthRight = ushort.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.InverseDoublingExceedsLeft:
                  {
                     startConfigControl.StartDataRef.DoublingExcessWidthLeft = ushort.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.InverseDoublingExceedsRight:
                  {
                     startConfigControl.StartDataRef.DoublingExcessWidthRight = ushort.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.IsDoublingExceedsSameValueBothSides:
                  {
                     startConfigControl.DirectValues.IsDoublingExceedsSameValueBothSides = bool.Parse(relation[1]);
                     break;
                  }

                  case LoadSaveAttribute.IsInverseDoublingExceedsSameValueBothSides:
                  {
                     startConfigControl.DirectValues.IsDoublingExceedsSameValueBothSides = bool.Parse(relation[1]);
                     break;
                  }

                  default:
                  {
                     break;
                  }
               }
            }
         }

         // Without a stored filling element, the selector falls back to the default needle action.
         if (fillKeSelectorController.KeyOrId == null)
         {
            fillKeSelectorController.KeyOrId = IoConstants.DefaultNeedleActionId;
         }

         // Without a restored color, the first patch is used.
         if (AllColorTypesColorSelectionController != null && AllColorTypesColorSelectionController.SelectedColor == null)
         {
            AllColorTypesColorSelectionController.SelectedColor = ColorPatches.First();
         }
      }

      /// <summary>
      /// Text longer than 100 characters is loaded as machine XML. Shorter text, empty text and XML
      /// that fails to load all fall back to the same default machine. FileReport is reset before
      /// loading so that the traced errors belong only to this load.
      /// </summary>
      private void LoadMcData(string content)
      {
         IMachineData machineData = patternData.MachineData;
         if (!string.IsNullOrEmpty(content))
         {
            string parseText = content;
            if (parseText.Length > 100)
            {
               FileReport.Init();
               if (!machineData.Load(XElement.Load(new StringReader(parseText))))
               {
                  var builder = new System.Text.StringBuilder();
                  if (FileReport.Errors.Any())
                  {
                     builder.AppendLine("Deserialization of 'machine pattern' data failed");
                     builder.AppendLine();
                     foreach (FileReport.ErrorItem errorItem in FileReport.Errors)
                     {
                        builder.AppendLine(errorItem.ToString());
                     }
                  }

                  System.Diagnostics.Trace.TraceError(builder.ToString());
                  // A failed load falls back to the default machine after the errors are traced,
                  // so the dialog always opens with some machine.
                  // The default machine, as the shape-to-pattern dialog sets it.
                  machineData.Init(174, 8, 8, SetupType.Setup2, false, 0, true);
               }
            }
            else
            {
               machineData.Init(174, 8, 8, SetupType.Setup2, false, 0, true);
            }

            // Raised only in the branch that had stored content. The empty-content branch sets the
            // default machine without this notification.
            OnPropertyChanged(() => MachineDataFullName);
         }
         else
         {
            machineData.Init(174, 8, 8, SetupType.Setup2, false, 0, true);
         }
      }

      /// <summary>
      /// Writes the settings as "Name=value;" entries, with each base id before its technology and
      /// mirror entries as Load requires. Sizes and excess widths use the invariant culture. The
      /// fabric type is written as whether it is Kw.
      /// </summary>
      private string Save()
      {
         var stringBuilder = new System.Text.StringBuilder();

         AppendContent(stringBuilder, LoadSaveAttribute.PatternHeight, patternHeight.ToString(CultureInfo.InvariantCulture));
         AppendContent(stringBuilder, LoadSaveAttribute.PatternWidth, patternWidth.ToString(CultureInfo.InvariantCulture));

         AppendContent(stringBuilder, LoadSaveAttribute.SelectedKnittingTechnologyForFF, selectedKnittingTechnologyForFf.ToString());
         AppendContent(stringBuilder, LoadSaveAttribute.SelectedKnittingTechnologyForKw, selectedKnittingTechnologyForKw.ToString());
         AppendContent(stringBuilder, LoadSaveAttribute.SelectedFabricType, (selectedFabricType == FabricType.Kw).ToString());

         if (AllColorTypesColorSelectionController != null)
         {
            AppendContent(stringBuilder, LoadSaveAttribute.YarnColorItem, AllColorTypesColorSelectionController.SelectedColor.Key.ToString());
         }

         if (fillKeSelectorController.KeyOrId != null)
         {
            AppendContent(stringBuilder, LoadSaveAttribute.FillKnittingElementKeyOrId, fillKeSelectorController.KeyOrId.Value.Id.ToString());
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.FillKnittingElementKeyOrId_KnittingTechnology,
               fillKeSelectorController.KeyOrId.Value.KnittingTechnology.ToString());
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.FillKnittingElementKeyOrId_MirrorKind,
               fillKeSelectorController.KeyOrId.Value.MirrorKind.ToString());
         }

         AppendContent(stringBuilder, LoadSaveAttribute.UseComb, startConfigControl.DirectValues.UseComb.ToString());
         AppendContent(stringBuilder, LoadSaveAttribute.IsCombthreadModule, startConfigControl.DirectValues.IsCombThreadModule.ToString());
         AppendContent(stringBuilder, LoadSaveAttribute.IsRs17, startConfigControl.DirectValues.IsClampingAtCastOff.ToString());
         AppendContent(stringBuilder, LoadSaveAttribute.UseClamp, startConfigControl.DirectValues.UseClamp.ToString());

         AppendContent(stringBuilder, LoadSaveAttribute.UsePickupAfterPressOff, startConfigControl.DirectValues.UsePickupAfterPressOff.ToString());
         if (!startConfigControl.DirectValues.PickupAfterPressOffKnittingElement.IsEmpty)
         {
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.PickupAfterPressOffKnittingElement,
               startConfigControl.DirectValues.PickupAfterPressOffKnittingElement.Id.ToString());
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.PickupAfterPressOffKnittingElement_KnittingTechnology,
               startConfigControl.DirectValues.PickupAfterPressOffKnittingElement.KnittingTechnology.ToString());
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.PickupAfterPressOffKnittingElement_MirrorKind,
               startConfigControl.DirectValues.PickupAfterPressOffKnittingElement.MirrorKind.ToString());
         }

         AppendContent(stringBuilder, LoadSaveAttribute.UseStart, startConfigControl.DirectValues.UseStart.ToString());
         if (!startConfigControl.StartDataRef.StartElementKeyOrId.IsEmpty)
         {
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.StartKnittingElement,
               startConfigControl.StartDataRef.StartElementKeyOrId.ToString());
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.StartKnittingElement_KnittingTechnology,
               startConfigControl.StartDataRef.StartElementKeyOrId.KnittingTechnology.ToString());
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.StartKnittingElement_MirrorKind,
               startConfigControl.StartDataRef.StartElementKeyOrId.MirrorKind.ToString());

            if (startConfigControl.DirectValues.RowRangeMarks.Any())
            {
               // Written by hand as "StartRowRangeMarks=group:mark,group:mark," with a trailing
               // comma, for example "StartRowRangeMarks=3:7,5:2,;". The ';' after it is appended
               // even when there are no marks, which gives an empty entry that Load skips.
               stringBuilder.Append(LoadSaveAttribute.StartRowRangeMarks + "=");
               foreach (IRowRangeMarkGroupItem item in startConfigControl.DirectValues.RowRangeMarks)
               {
                  stringBuilder.Append(item.GroupItem.Key.Key);
                  stringBuilder.Append(":");
                  stringBuilder.Append(item.SelectedRowRangeMark.Key);
                  stringBuilder.Append(",");
               }
            }

            stringBuilder.Append(";");
         }

         // Doubling and inverse-doubling elements are written only when set. The excess widths and
         // the same-value flag are always written.
         if (!startConfigControl.StartDataRef.DoublingElementKeyOrId.IsEmpty)
         {
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.DoublingKnittingElement,
               startConfigControl.StartDataRef.DoublingElementKeyOrId.ToString());
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.DoublingKnittingElement_KnittingTechnology,
               startConfigControl.StartDataRef.DoublingElementKeyOrId.KnittingTechnology.ToString());
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.DoublingKnittingElement_MirrorKind,
               startConfigControl.StartDataRef.DoublingElementKeyOrId.MirrorKind.ToString());
         }

         AppendContent(
            stringBuilder,
            LoadSaveAttribute.DoublingExceedsLeft,
            startConfigControl.StartDataRef.DoublingExcessWidthLeft.ToString(CultureInfo.InvariantCulture));
         AppendContent(
            stringBuilder,
            LoadSaveAttribute.DoublingExceedsRight,
            startConfigControl.StartDataRef.DoublingExcessWidthRight.ToString(CultureInfo.InvariantCulture));
         AppendContent(
            stringBuilder,
            LoadSaveAttribute.IsDoublingExceedsSameValueBothSides,
            startConfigControl.DirectValues.IsDoublingExceedsSameValueBothSides.ToString());

         if (!startConfigControl.StartDataRef.InverseDoublingElementKeyOrId.IsEmpty)
         {
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.InverseDoublingKnittingElement,
               startConfigControl.StartDataRef.InverseDoublingElementKeyOrId.ToString());
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.InverseDoublingKnittingElement_KnittingTechnology,
               startConfigControl.StartDataRef.InverseDoublingElementKeyOrId.KnittingTechnology.ToString());
            AppendContent(
               stringBuilder,
               LoadSaveAttribute.InverseDoublingKnittingElement_MirrorKind,
               startConfigControl.StartDataRef.InverseDoublingElementKeyOrId.MirrorKind.ToString());
         }

         AppendContent(
            stringBuilder,
            LoadSaveAttribute.InverseDoublingExceedsLeft,
            startConfigControl.StartDataRef.DoublingExcessWidthLeft.ToString(CultureInfo.InvariantCulture));
         AppendContent(
            stringBuilder,
            LoadSaveAttribute.InverseDoublingExceedsRight,
            startConfigControl.StartDataRef.DoublingExcessWidthRight.ToString(CultureInfo.InvariantCulture));
         AppendContent(
            stringBuilder,
            LoadSaveAttribute.IsInverseDoublingExceedsSameValueBothSides,
            startConfigControl.DirectValues.IsDoublingExceedsSameValueBothSides.ToString());

         return stringBuilder.ToString();
      }

      /// <summary>
      /// Serializes the pattern's machine data with the latest storage schema under a "MachineData"
      /// root and returns the XML text. LoadMcData reads it back when the text is longer than 100
      /// characters.
      /// </summary>
      private string SaveMcData()
      {
         var stringWriter = new StringWriter();
         IStorageSchema storageSchema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
         storageSchema.LoadLatestSchema();
         patternData.MachineData.Save(storageSchema, new XElement("MachineData")).Save(stringWriter);
         return stringWriter.ToString();
      }

      /// <summary>
      /// Copies the finished pattern's choices into NewRegionData. The color is taken from the
      /// front default color set by CreatePatternInsertYarnColor, and comb and clamp data come as a
      /// writable copy from the configuration. The size, filling element and technology come from
      /// the dialog and the first region, and the start and doubling values from the first region's
      /// start data. The filling element is copied only when one is selected.
      /// </summary>
      private void SaveNewRegionData()
      {
         IDesignRegionData regionData = PatternData.DesignStateData.Regions.First();
         PatternData.DesignStateData.NewRegionData.Color = PatternData.DesignStateData.DefaultNeedleData.DefaultColorIndexFrontValue;
         PatternData.DesignStateData.NewRegionData.CombAndClampDataRw = PatternData.Configuration.CombAndClampData.GetWriteable();
         UnionKeyOrId? unionKeyOrId = fillKeSelectorController.KeyOrId;
         if (unionKeyOrId != null)
         {
            PatternData.DesignStateData.NewRegionData.FillingKnittingElement = fillKeSelectorController.KeyOrId.Value;
         }

         PatternData.DesignStateData.NewRegionData.Height = PatternHeight;
         PatternData.DesignStateData.NewRegionData.Width = PatternWidth;
         patternData.DesignStateData.NewRegionData.KnittingTechnology = regionData.KnittingTechnology;
         PatternData.DesignStateData.NewRegionData.StartDataRef.UseDoubling = regionData.StartDataRef.UseDoubling;
         PatternData.DesignStateData.NewRegionData.StartDataRef.UseInverseDoubling = regionData.StartDataRef.UseInverseDoubling;
         PatternData.DesignStateData.NewRegionData.StartDataRef.StartElementKeyOrId = regionData.StartDataRef.StartElementKeyOrId;
         PatternData.DesignStateData.NewRegionData.StartDataRef.StartRowRangeMarkKeys = regionData.StartDataRef.StartRowRangeMarkKeys;
         PatternData.DesignStateData.NewRegionData.StartDataRef.DoublingElementKeyOrId = regionData.StartDataRef.DoublingElementKeyOrId;
         PatternData.DesignStateData.NewRegionData.StartDataRef.InverseDoublingElementKeyOrId =
            regionData.StartDataRef.InverseDoublingElementKeyOrId;
         PatternData.DesignStateData.NewRegionData.StartDataRef.DoublingExcessWidthLeft = regionData.StartDataRef.DoublingExcessWidthLeft;
         PatternData.DesignStateData.NewRegionData.StartDataRef.DoublingExcessWidthRight = regionData.StartDataRef.DoublingExcessWidthRight;
         PatternData.DesignStateData.NewRegionData.StartDataRef.Rs1 = regionData.StartDataRef.Rs1;
      }

      #endregion
   }
}
