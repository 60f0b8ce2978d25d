/*
 * Collects the plating border settings for a design state and applies them through Process on OK
 * or Apply. Process runs one plating border processing inside a transaction unit, then updates the
 * transaction client and refreshes the used flags for the presenter. OK and Apply are always
 * enabled.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;


namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Initializes all elements for the plating border.
  /// </summary>
  [HelpTopic(HelpTopicId.Dialog_PlatingBorderDialog)]
  public class PlatingBorderDialogViewModel : DialogViewModelBase
  {
    private readonly IDesignStateData stateData;

    /// <summary>
    ///   Constructor that instantiates all global fields.
    /// </summary>
    public PlatingBorderDialogViewModel(IDesignStateData stateData)
    {
      // Defaults are written to the fields, not through the setters, so construction raises no
      // change notifications. They are: carriage direction on, starting LeftToRight, a step width
      // of 1 on each side, and selection used.
      doSetCarriageDirection = true;
      startCarriageDirection = IControlDataEnums.CarriageDirection.LeftToRight;
      stepWidthLeft = 1;
      stepWidthRight = 1;
      useSelection = true;

      this.stateData = stateData;

      // The machine view model is built from the presenter's machine data, so stateData and its
      // Presenter must not be null.
      MachineViewModel = ViewModel.Factory.GetMachineViewModel(this.stateData.Presenter.MachineData);

      // Apply reuses the OK enable rule, which always returns true, and runs Process without going
      // through OnOk.
      ApplyCommand = new ActionCommand(OnApplyCommandExecute, OnOkCommandCanExecute);
    }

    public ActionCommand ApplyCommand { get; private set; }

    private bool doSetCarriageDirection;
    public bool DoSetCarriageDirection
    {
      get { return doSetCarriageDirection; }
      set
      {
        if (DoSetCarriageDirection !=value)
        {
          doSetCarriageDirection = value;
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

    public IMachineViewModel MachineViewModel { get; set; }

    private IControlDataEnums.CarriageDirection startCarriageDirection;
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
    /// Process clears this text at the start of each run.
    /// </summary>
    private string statusText;
    public string StatusText
    {
      get { return statusText; } 
      set
      {
        if (StatusText !=value)
        {
          statusText = value;
          OnAutoPropertyChanged();
        }
      }
    }

    private int stepWidthLeft;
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

    private int stepWidthRight;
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

    private bool useSelection;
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
    }

    /// <summary>
    /// OK runs the same Process as Apply and then always returns true.
    /// </summary>
    protected override bool OnOk()
    {
      // Do Processing.
      Process();

      // Continue closing.
      return true;
    }

    protected override bool OnOkCommandCanExecute(object obj)
    {
      return true;
    }

    private void OnApplyCommandExecute()
    {
      // Do Processing.
      Process();
    }

    private void Process()
    {
      // Reset status text.
      StatusText = string.Empty;

      // A new processing object is fetched on each run. It receives every setting except
      // IsYcTypeAutarc and StatusText, and its Process call runs inside the transaction unit.
      using (new TransactionUnit(TransactionId.PlatingBorderDialogChangedProperty, true))
      {
        // Do processing to plating border by using DesignStateData.
        // Create plating border processing and set parameters.
        var processing = DependencyInjectionFactory.GetInstance<IPlatingBorderDesign>();
        processing.StateData = stateData;
        processing.UseSelection = UseSelection;
        processing.DoSetCarriageDirection = DoSetCarriageDirection;
        processing.StartCarriageDirection = StartCarriageDirection;
        processing.StepWidthLeft = StepWidthLeft;
        processing.StepWidthRight = StepWidthRight;

        // Process plating border.
        processing.Process();
      }

      // Update server.
      stateData.UpdateTransactionClient();

      // Update used and unused symbol on menuitems.
      var checker = DependencyInjectionFactory.GetInstance<IUsedFlagChecker>();
      // Runs after the transaction unit is disposed and after the client update, passing the
      // presenter with false.
      checker.CheckState(stateData.Presenter, false);
    }
  }
}
