/*
 * Collects settings for two optional jacquard operations on a design state: intarsia border
 * processing and setting transition net ends. Both run through Process on OK or Apply. The
 * constructor builds the machine view model and configures a knitting element selector limited to
 * jacquard intarsia net ends. That selector, not TransitionNetEndKeyOrId, supplies the net end
 * passed to processing. Process wraps both operations in one transaction unit, then updates the
 * transaction client and refreshes the used flags for the presenter. OK and Apply are enabled only
 * while at least one of the two operations is switched on.
 */
using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;


namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Initializes all elements for the jacquard border.
  /// </summary>
  [HelpTopic(HelpTopicId.Dialog_JacquardBorderDialog)]
  public class JacquardBorderDialogViewModel : DialogViewModelBase
  {
    /// <summary>
    /// Design state passed to both processing objects. It is used afterwards for the client update
    /// and the used flag check.
    /// </summary>
    private readonly IDesignStateData stateData;

    /// <summary>
    /// Constructor that instantiates all global fields.
    /// </summary>
    public JacquardBorderDialogViewModel(IDesignStateData stateData)
    {
      this.stateData = stateData;

      MachineViewModel = ViewModel.Factory.GetMachineViewModel(this.stateData.Presenter.MachineData);

      TransitionKnittingElementSelectorController = DependencyInjectionFactory.GetInstance<IKnittingElementSelectorController>();
      // The selector offers no empty entry and only NetEnd elements of subtype
      // NetEndIntarsiaJacquard.
      TransitionKnittingElementSelectorController.ShowEmptyEntry = false;
      TransitionKnittingElementSelectorController.AllowedKnittingElementTypes = new List<KnittingElementTypes>()
                                                                                 {
                                                                                   KnittingElementTypes.NetEnd
                                                                                 };
      TransitionKnittingElementSelectorController.AllowedKnittingElementSubTypes = new List<KnittingElementSubTypes>()
                                                                                    {
                                                                                      KnittingElementSubTypes.NetEndIntarsiaJacquard
                                                                                    };
      // Root and current folder both point to the transition end folder, and the default
      // transition end is preselected.
      TransitionKnittingElementSelectorController.VisibleRootId = IoConstants.JacquardIntarsiaTransitionEndFolderId;
      TransitionKnittingElementSelectorController.FolderId = IoConstants.JacquardIntarsiaTransitionEndFolderId;
      TransitionKnittingElementSelectorController.KeyOrId = IoConstants.DefaultJacquardIntarsiaTransitionEndId;

      // Apply shares the OK enable rule through OnApplyCommandCanExecute and runs Process without
      // going through OnOk.
      ApplyCommand = new ActionCommand(OnApplyCommandExecute, OnApplyCommandCanExecute);
    }

    public IMachineViewModel MachineViewModel { get; set; }

    public ActionCommand ApplyCommand { get; private set; }

    /// <summary>
    /// Defaults are a gap of 2 rows and 1 net needle. Both values, like
    /// DoOnlyWithStitchTransferAndSameColor, go only to the transition processing.
    /// </summary>
    private int countGapInRows = 2;
    public int CountGapInRows
    {
      get { return countGapInRows; }
      set
      {
        if (CountGapInRows != value)
        {
          countGapInRows = value;
          OnAutoPropertyChanged();
        }
      }
    }

    private int countNetNeedles = 1;
    public int CountNetNeedles
    {
      get { return countNetNeedles; }
      set
      {
        if (CountNetNeedles != value)
        {
          countNetNeedles = value;
          OnAutoPropertyChanged();
        }
      }
    }

    private bool doOnlyWithStitchTransferAndSameColor = true;
    public bool DoOnlyWithStitchTransferAndSameColor
    {
      get { return doOnlyWithStitchTransferAndSameColor; }
      set
      {
        if (DoOnlyWithStitchTransferAndSameColor != value)
        {
          doOnlyWithStitchTransferAndSameColor = value;
          OnAutoPropertyChanged();
        }
      }
    }

    private bool doSetCarriageDirection = true;
    public bool DoSetCarriageDirection
    {
      get { return doSetCarriageDirection; }
      set
      {
        if (DoSetCarriageDirection != value)
        {
          doSetCarriageDirection = value;
          OnAutoPropertyChanged();
        }
      }
    }

    private bool doIntarsiaBorderProcessing = true;
    public bool DoIntarsiaBorderProcessing
    {
      get { return doIntarsiaBorderProcessing; }
      set
      {
        if (DoIntarsiaBorderProcessing != value)
        {
          doIntarsiaBorderProcessing = value;
          OnAutoPropertyChanged();
        }
      }
    }

    private bool doSetTransitionInNetEnd = true;
    public bool DoSetTransitionInNetEnd
    {
      get { return doSetTransitionInNetEnd; }
      set
      {
        if (DoSetTransitionInNetEnd != value)
        {
          doSetTransitionInNetEnd = value;
          OnAutoPropertyChanged();
        }
      }
    }

    private bool isYcTypeAutarc;
    public bool IsYcTypeAutarc
    {
      get { return isYcTypeAutarc; }
      set
      {
        if (IsYcTypeAutarc != value)
        {
          isYcTypeAutarc = value;
          OnAutoPropertyChanged();
        }
      }
    }

    private IControlDataEnums.CarriageDirection startCarriageDirection = IControlDataEnums.CarriageDirection.LeftToRight;
    public IControlDataEnums.CarriageDirection StartCarriageDirection
    {
      get { return startCarriageDirection; }
      set
      {
        if (StartCarriageDirection !=value)
        {
          startCarriageDirection = value;
          OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// The step widths, DoSetCarriageDirection and StartCarriageDirection go only to the border
    /// processing. UseSelection goes to both processing objects.
    /// </summary>
    private int stepWidthLeft = 1;
    public int StepWidthLeft
    {
      get { return stepWidthLeft; }
      set
      {
        if (StepWidthLeft != value)
        {
          stepWidthLeft = value;
          OnAutoPropertyChanged();
        }
      }
    }

    private int stepWidthRight = 1;
    public int StepWidthRight
    {
      get { return stepWidthRight; }
      set
      {
        if (StepWidthRight != value)
        {
          stepWidthRight = value;
          OnAutoPropertyChanged();
        }
      }
    }

    public IKnittingElementSelectorController TransitionKnittingElementSelectorController { get; }

    /// <summary>
    /// Starts at the same default as the selector, but Process reads the selector's KeyOrId instead
    /// of this property.
    /// </summary>
    private UnionKeyOrId transitionNetEndKeyOrId = IoConstants.DefaultJacquardIntarsiaTransitionEndId;
    public UnionKeyOrId TransitionNetEndKeyOrId
    {
      get { return transitionNetEndKeyOrId; }
      set
      {
        if (TransitionNetEndKeyOrId != value)
        {
          transitionNetEndKeyOrId = value;
          OnAutoPropertyChanged();
        }
      }
    }

    private bool useSelection = true;
    public bool UseSelection
    {
      get { return useSelection; }
      set
      {
        if (UseSelection != value)
        {
          useSelection = value;
          OnAutoPropertyChanged();
        }
      }
    }

    // clean-up
    public override void Cleanup()
    {
      base.Cleanup();

      // The selector was resolved from the factory in the constructor and is cleaned up together
      // with this view model.
      TransitionKnittingElementSelectorController.Cleanup();
    }

    protected override bool OnOk()
    {
      // Do Processing.
      Process();

      // Continue closing.
      return true;
    }

    /// <summary>
    /// Example: with DoIntarsiaBorderProcessing false and DoSetTransitionInNetEnd true the result
    /// is true. With both false, OK is disabled, because Process would run neither operation.
    /// </summary>
    protected override bool OnOkCommandCanExecute(object obj)
    {
      return DoIntarsiaBorderProcessing || DoSetTransitionInNetEnd;
    }

    private bool OnApplyCommandCanExecute(object o)
    {
      return DoIntarsiaBorderProcessing || DoSetTransitionInNetEnd;
    }

    private void OnApplyCommandExecute()
    {
      // Do Processing.
      Process();
    }

    private void Process()
    {
      // One transaction unit spans both operations, and the border processing runs before the
      // transition processing.
      using (new TransactionUnit(TransactionId.JacquardBorderDialogChangedProperty, true))
      {
        // Create border processing and set parameters.
        if (DoIntarsiaBorderProcessing)
        {
          // A new processing object is fetched from the factory on each run. It gets the state
          // data, the selection flag, the carriage direction settings and the step widths before
          // its Process call.
          var processing = DependencyInjectionFactory.GetInstance<IJacquardBorderDesign>();
          processing.StateData = stateData;
          processing.UseSelection = UseSelection;
          processing.DoSetCarriageDirection = DoSetCarriageDirection;
          processing.StartCarriageDirection = StartCarriageDirection;
          processing.StepWidthLeft = StepWidthLeft;
          processing.StepWidthRight = StepWidthRight;

          // Process jacquard border.
          processing.Process();
        }  

        // Create processing and set parameters.
        if (DoSetTransitionInNetEnd)
        {
          var transitionProcessing = DependencyInjectionFactory.GetInstance<IJacquardTransitionDesign>();
          transitionProcessing.StateData = stateData;
          transitionProcessing.UseSelection = UseSelection;
          transitionProcessing.DoOnlyWithStitchTransferAndSameColor = DoOnlyWithStitchTransferAndSameColor;
          transitionProcessing.CountNetNeedles = CountNetNeedles;
          transitionProcessing.CountGapInRows = CountGapInRows;

          // Without a selected key the transition net end is not assigned here, so the processing
          // object keeps its own value.
          if (TransitionKnittingElementSelectorController.KeyOrId.HasValue)
            transitionProcessing.TransitionNetEndKeyOrId = TransitionKnittingElementSelectorController.KeyOrId.Value;

          // Process jacquard border.
          transitionProcessing.Process();
        }
      }

      // Update server.
      stateData.UpdateTransactionClient();

      // Update used and unused symbol on menuitems.
      var checker = DependencyInjectionFactory.GetInstance<IUsedFlagChecker>();
      // Runs after the transaction unit is disposed and after the client update, once per Process
      // call.
      checker.CheckState(stateData.Presenter, false);
    }
  }
}
