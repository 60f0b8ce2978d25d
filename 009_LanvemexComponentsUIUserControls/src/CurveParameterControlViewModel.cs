using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using JetBrains.Annotations;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.ViewModelFactory;


namespace Lanvemex.Components.UI.UserControls
{
  /// <summary>
  /// Settings panel view model for the curve of one shape line. Almost every value reads and writes
  /// through TableItemShapeLineViewModel and its CurveParameterForMainLineViewModel. Each setter
  /// wraps the write and the recalculation in one ContainerStart transaction.
  /// </summary>
  public class CurveParameterControlViewModel : ViewModelBase
  {
    /// <summary>
    /// Resolved once per instance when the field initialiser runs, and used only on the non-TELROZO
    /// calculation path.
    /// </summary>
    private readonly IShapeLines shapeLinesBusiness = DependencyInjectionFactory.GetInstance<IShapeLines>();

    private int bindOffWidthInStitchesMinimum;

    private bool isTelrozo;

    private bool isVisibleBindOff;

    private bool isVisibleBindOffAndNarrowingInOneRow;

    private bool isVisibleHightCalculation;

    private bool isVisibleMinStepHeight;

    private bool isVisibleMinStepHeightAtEnd;

    /// <summary>
    /// Property that indcates whether the 'Fair Isle' stitch parameter should be visible.
    /// </summary>
    private bool isVisiblePartFairIsle;

    /// <summary>
    /// Property that indcates whether the 'Standard' stitch parameter should be visible.
    /// </summary>
    private bool isVisiblePartStandard;

    private bool isVisiblePartUserDefined;

    private bool isVisibleRibWidth;

    private bool isVisibleSeparatorInPartStandard;

    private bool isVisibleSteppingHeight;

    private bool isVisibleStepWidth;

    private string labelAllowBindOffAtBegin;

    private string labelBindOffWidthInStitches;

    [NotNull]
    private ITableItemShapeLineViewModel tableItemShapeLineViewModel;

    private string toolTipAllowBindOffAtBegin;

    public CurveParameterControlViewModel(bool isTelrozo, [NotNull] ITableItemShapeLineViewModel tableItemShapeLineViewModel)
    {
      this.isTelrozo = isTelrozo;
      // The line is assigned through the property so the event subscriptions, visibility and
      // narrowing items are set up during construction too. The option view models below are
      // created after that call.
      this.TableItemShapeLineViewModel = tableItemShapeLineViewModel;
      this.ShapeNarrowingLookViewModel = ViewModel.Factory.GetShapeNarrowingLookViewModel();
      this.HeightCalculationKindViewModel = ViewModel.Factory.GetHeightCalculationKindViewModel();
      this.SteppingHeightViewModel = ViewModel.Factory.GetSteppingHeightViewModel();
      this.ShapeCurveTypeViewModel = ViewModel.Factory.GetShapeCurveTypeViewModel();
      this.ProposalsPresetSteppingCommand = new ActionCommand(this.OnProposalsPresetSteppingCommandExecute, null, true);
    }

    /// <summary>
    /// Gets or sets the maximal allowed edge width of the bind off area [stitches].
    /// </summary>
    /// <value>
    /// The maximal allowed edge width of the bind off area [stitches].
    /// </value>
    public int BindOffWidthInStitches
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.BindOffWidthInStitches;
      }

      set
      {
        // The transaction and recalculation start only when the value actually differs, so writing
        // the same value back costs nothing.
        if (this.BindOffWidthInStitches != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.BindOffWidthInStitches = value;
              // The stitch width is stored first and the percentage is derived from the updated
              // line afterwards, so the two stay matched. Setting PercentualBindOffWidth runs its
              // own transaction and business calculation whenever the derived value differs,
              // before the calculation for the stitch width below.
              this.PercentualBindOffWidth =
                DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.CalcPercentualBindOffWidth(
                  this.TableItemShapeLineViewModel);
              this.StartBusinessCalculation(CurveParameterRefProperties.BindOffWidthInStitches);
            });
        }
      }
    }

    /// <summary>
    /// Gets the bind off width in stitches minimum.
    /// </summary>
    public int BindOffWidthInStitchesMinimum
    {
      get
      {
        return this.bindOffWidthInStitchesMinimum;
      }

      set
      {
        if (this.BindOffWidthInStitchesMinimum != value)
        {
          this.bindOffWidthInStitchesMinimum = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets the number of steps between 2 'keepsteps'.
    /// Keep steps are process as if shape is Standard shape. After intialisation the Fair Isle lines are build over existing Standard lines.
    /// </summary>
    /// <value>
    /// The number of steps due between 2 'keep steps'.
    /// </value>
    public int CountStepMarksFairIsle
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.CountStepMarksFairIsle;
      }

      set
      {
        if (this.CountStepMarksFairIsle != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.CountStepMarksFairIsle = value;
              this.StartBusinessCalculation(CurveParameterRefProperties.CountStepMarksFairIsle);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets the number of steps which are keept between 2 'keepsteps'.
    /// Keep steps are process as if shape is Standard shape. After intialisation the Fair Isle lines are build over existing Standard lines.
    /// </summary>
    /// <value>
    /// The number of steps due between 2 'keep steps'.
    /// </value>
    public int CountStepsFairIsle
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.CountStepsFairIsle;
      }

      set
      {
        if (this.CountStepsFairIsle != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.CountStepsFairIsle = value;
              this.StartBusinessCalculation(CurveParameterRefProperties.CountStepsFairIsle);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets mode (dual, single nn or single fc) for stitch counting.
    /// </summary>
    public ShapeMultiStepCountType CountTypeFairIsle
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.CountTypeFairIsle;
      }

      set
      {
        if (this.CountTypeFairIsle != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.CountTypeFairIsle = value;
              this.StartBusinessCalculation(CurveParameterRefProperties.CountTypeFairIsle);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets the height calculation kind.
    /// </summary>
    /// <value>
    /// The height calculation kind.
    /// </value>
    public HeightCalculationKind HeightCalculationKind
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.HeightCalculationKind;
      }

      set
      {
        if (this.HeightCalculationKind != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.HeightCalculationKind = value;
              this.StartBusinessCalculation(CurveParameterRefProperties.HeightCalculationKind);
            });
        }
      }
    }

    /// <summary>
    /// Gets the height calculation kind view model.
    /// </summary>
    /// <value>
    /// The height calculation kind view model.
    /// </value>
    public IHeightCalculationKindViewModel HeightCalculationKindViewModel { get; }

    /// <summary>
    /// Gets or sets height factor.
    /// </summary>
    /// <value>
    /// The height factor.
    /// </value>
    public byte HeightFactor
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.HeightFactor;
      }

      set
      {
        // HeightFactor and HeightOffset are bytes, so the values run from 0 to 255.
        if (this.HeightFactor != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.HeightFactor = value;
              this.StartBusinessCalculation(CurveParameterRefProperties.HeightFactor);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets height offset.
    /// </summary>
    /// <value>
    /// The height offset.
    /// </value>
    public byte HeightOffset
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.HeightOffset;
      }

      set
      {
        if (this.HeightOffset != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.HeightOffset = value;
              this.StartBusinessCalculation(CurveParameterRefProperties.HeightOffset);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the shape should bind off in the same row as narrowing.
    /// If true curve begin is extended artificial in such way, that bindoff and narrowing is done in the same knitting row.
    /// </summary>
    /// <value>
    /// A value indicating whether to bind off at the same time with narrowing or not.
    /// </value>
    public bool IsBindOffAndNarrowingInOneRow
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.IsBindOffAndNarrowingInOneRow;
      }

      set
      {
        if (this.IsBindOffAndNarrowingInOneRow != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.IsBindOffAndNarrowingInOneRow = value;
              this.StartBusinessCalculation(CurveParameterRefProperties.IsBindOffAndNarrowingInOneRow);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the shape is allowed to bind off if curve is at begin located at a wall.
    /// If set to false CurveBindOff is reset to 0
    /// </summary>
    /// <value>
    ///   <c>true</c> if allow bind off; otherwise, <c>false</c>.
    /// </value>
    public bool IsCurveBindOffAllowed
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.IsCurveBindOffAllowed;
      }

      set
      {
        if (this.IsCurveBindOffAllowed != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.IsCurveBindOffAllowed = value;

              // The percentage is only refreshed when bind off is switched on. Switching it off
              // leaves the stored percentage as it was.
              if (value)
              {
                // As with BindOffWidthInStitches, assigning the percentage here starts a nested
                // transaction and business calculation when the value actually changes.
                this.PercentualBindOffWidth =
                  DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.CalcPercentualBindOffWidth(
                    this.TableItemShapeLineViewModel);
              }

              this.StartBusinessCalculation(CurveParameterRefProperties.IsCurveBindOffAllowed);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [bind off width in stitches is fixed].
    /// </summary>
    public bool IsFixedBindOffWidthInStitches
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.IsFixedBindOffWidthInStitches;
      }

      set
      {
        if (this.IsFixedBindOffWidthInStitches != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              if (!value)
              {
                this.PercentualBindOffWidth =
                  DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.CalcPercentualBindOffWidth(
                    this.TableItemShapeLineViewModel);
              }

              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.IsFixedBindOffWidthInStitches =
                value;
              this.StartBusinessCalculation(CurveParameterRefProperties.IsFixedBindOffWidthInStitches);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this is telrozo.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is telrozo; otherwise, <c>false</c>.
    /// </value>
    public bool IsTelrozo
    {
      get
      {
        return this.isTelrozo;
      }

      set
      {
        this.isTelrozo = value;
        this.OnAutoPropertyChanged();
      }
    }

    /// <summary>
    /// Gets the apply shape line curve properties in other sizes command.
    /// </summary>
    /// <value>
    /// The apply shape line curve properties in other sizes command.
    /// </value>
    public ActionRibbonCommand ApplyShapeLineCurvePropertiesInOtherSizesCommand
    {
      get
      {
        // Taken from the global TELROZO selection service on every read, not stored here.
        return this.GlobalStatus.TelrozoSelectionService.ApplyShapeLineCurvePropertiesInOtherSizesCommand;
      }
    }

    public bool IsTelrozoAndCurveUndefined
    {
      get
      {
        // True only in TELROZO mode while the line has no curve type chosen yet.
        return this.IsTelrozo && this.TableItemShapeLineViewModel.ShapeCurveTypeForMainLine == ShapeCurveType.Undefined;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is using rib width.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is using rib width; otherwise, <c>false</c>.
    /// </value>
    public bool IsUsingRibWidth
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.RibType == RibType.AllStep1;
      }

      set
      {
        this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.RibType = value ? RibType.AllStep1 : RibType.StandardBehavior;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is visible bind off].
    /// </summary>
    /// <value>
    /// <c>true</c> if [is visible bind off]; otherwise, <c>false</c>.
    /// </value>
    public bool IsVisibleBindOff
    {
      get
      {
        return this.isVisibleBindOff;
      }

      set
      {
        if (this.IsVisibleBindOff != value)
        {
          this.isVisibleBindOff = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is visible bind off and narrowing in one row].
    /// </summary>
    /// <value>
    /// <c>true</c> if [is visible bind off and narrowing in one row]; otherwise, <c>false</c>.
    /// </value>
    public bool IsVisibleBindOffAndNarrowingInOneRow
    {
      get
      {
        return this.isVisibleBindOffAndNarrowingInOneRow;
      }

      set
      {
        if (this.IsVisibleBindOffAndNarrowingInOneRow != value)
        {
          this.isVisibleBindOffAndNarrowingInOneRow = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is visible hight calculation].
    /// </summary>
    /// <value>
    /// <c>true</c> if [is visible hight calculation]; otherwise, <c>false</c>.
    /// </value>
    public bool IsVisibleHightCalculation
    {
      get
      {
        return this.isVisibleHightCalculation;
      }

      set
      {
        if (this.IsVisibleHightCalculation != value)
        {
          this.isVisibleHightCalculation = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is visible minimum step height].
    /// </summary>
    /// <value>
    /// <c>true</c> if [is visible minimum step height]; otherwise, <c>false</c>.
    /// </value>
    public bool IsVisibleMinStepHeight
    {
      get
      {
        return this.isVisibleMinStepHeight;
      }

      set
      {
        if (this.IsVisibleMinStepHeight != value)
        {
          this.isVisibleMinStepHeight = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is visible minimum step height at end].
    /// </summary>
    /// <value>
    /// <c>true</c> if [is visible minimum step height at end]; otherwise, <c>false</c>.
    /// </value>
    public bool IsVisibleMinStepHeightAtEnd
    {
      get
      {
        return this.isVisibleMinStepHeightAtEnd;
      }

      set
      {
        if (this.IsVisibleMinStepHeightAtEnd != value)
        {
          this.isVisibleMinStepHeightAtEnd = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is visible part fair isle].
    /// </summary>
    /// <value>
    /// <c>true</c> if [is visible part fair isle]; otherwise, <c>false</c>.
    /// </value>
    public bool IsVisiblePartFairIsle
    {
      get
      {
        return this.isVisiblePartFairIsle;
      }

      set
      {
        if (this.IsVisiblePartFairIsle != value)
        {
          this.isVisiblePartFairIsle = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is visible part standard].
    /// </summary>
    /// <value>
    /// <c>true</c> if [is visible part standard]; otherwise, <c>false</c>.
    /// </value>
    public bool IsVisiblePartStandard
    {
      get
      {
        return this.isVisiblePartStandard;
      }

      set
      {
        if (this.IsVisiblePartStandard != value)
        {
          this.isVisiblePartStandard = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is visible part user defined].
    /// </summary>
    /// <value>
    /// <c>true</c> if [is visible part user defined]; otherwise, <c>false</c>.
    /// </value>
    public bool IsVisiblePartUserDefined
    {
      get
      {
        return this.isVisiblePartUserDefined;
      }

      set
      {
        if (this.IsVisiblePartUserDefined != value)
        {
          this.isVisiblePartUserDefined = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is visible rib width].
    /// </summary>
    /// <value>
    /// <c>true</c> if [is visible rib width]; otherwise, <c>false</c>.
    /// </value>
    public bool IsVisibleRibWidth
    {
      get
      {
        return this.isVisibleRibWidth;
      }

      set
      {
        if (this.IsVisibleRibWidth != value)
        {
          this.isVisibleRibWidth = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is visible separator in part standard].
    /// </summary>
    /// <value>
    /// <c>true</c> if [is visible separator in part standard]; otherwise, <c>false</c>.
    /// </value>
    public bool IsVisibleSeparatorInPartStandard
    {
      get
      {
        return this.isVisibleSeparatorInPartStandard;
      }

      set
      {
        if (this.IsVisibleSeparatorInPartStandard != value)
        {
          this.isVisibleSeparatorInPartStandard = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [is visible stepping height].
    /// </summary>
    /// <value>
    /// <c>true</c> if [is visible stepping height]; otherwise, <c>false</c>.
    /// </value>
    public bool IsVisibleSteppingHeight
    {
      get
      {
        return this.isVisibleSteppingHeight;
      }

      set
      {
        if (this.IsVisibleSteppingHeight != value)
        {
          this.isVisibleSteppingHeight = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    public bool IsVisibleStepWidth
    {
      get { return this.isVisibleStepWidth; }
      set
      {
        if (this.IsVisibleStepWidth != value)
        {
          this.isVisibleStepWidth = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    public bool IsStepWideningEnabled
    {
      get
      {
        return (this.IsClockWiseTurning ^ this.IsLineSizeHigherThan0) ^
          (this.TableItemShapeLineViewModel.LineLocationForMainLine == LineLocation.LeftHalf);
      }
    }

    public IGlobalStatus GlobalStatus { get; } = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

    /// <summary>
    /// Gets or sets the label allow bind off at begin.
    /// </summary>
    /// <value>
    /// The label allow bind off at begin.
    /// </value>
    public string LabelAllowBindOffAtBegin
    {
      get
      {
        return this.labelAllowBindOffAtBegin;
      }

      set
      {
        if (this.LabelAllowBindOffAtBegin != value)
        {
          this.labelAllowBindOffAtBegin = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets the label bind off width in stitches.
    /// </summary>
    /// <value>
    /// The label bind off width in stitches.
    /// </value>
    public string LabelBindOffWidthInStitches
    {
      get
      {
        return this.labelBindOffWidthInStitches;
      }

      set
      {
        if (this.LabelBindOffWidthInStitches != value)
        {
          this.labelBindOffWidthInStitches = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets the minimum step height over the complete curve.
    /// </summary>
    /// <value>
    /// The minimum stepheight[mm].
    /// </value>
    public int MinStepHeightAtEnd
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.MinStepHeightAtEnd;
      }

      set
      {
        if (this.MinStepHeightAtEnd != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.MinStepHeightAtEnd = value;
              this.StartBusinessCalculation(CurveParameterRefProperties.MinStepHeightAtEnd);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets the minimum step height of the widening steps.
    /// </summary>
    /// <value>
    /// The minimum stepheight[mm].
    /// </value>
    public int MinStepHeightNarrowing
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.MinStepHeightNarrowing;
      }

      set
      {
        if (this.MinStepHeightNarrowing != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.MinStepHeightNarrowing =
                value;
              this.StartBusinessCalculation(CurveParameterRefProperties.MinStepHeightNarrowing);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets the minimum step heightof the widening steps.
    /// </summary>
    /// <value>
    /// The minimum stepheight[mm].
    /// </value>
    public int MinStepHeightWidening
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.MinStepHeightWidening;
      }

      set
      {
        if (this.MinStepHeightWidening != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.MinStepHeightWidening = value;
              this.StartBusinessCalculation(CurveParameterRefProperties.MinStepHeightWidening);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets the width of the bind off area percentual in relation to front piece width[%].
    /// Corresponds with BindOffWidthInStitches. 
    /// </summary>
    /// <value>
    /// The width of the bind off area in percentage of the piece width.
    /// </value>
    public double PercentualBindOffWidth
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.PercentualBindOffWidth;
      }

      set
      {
        // Doubles are compared exactly with Equals. Any difference, however small, counts as a
        // change and triggers a calculation.
        if (!this.PercentualBindOffWidth.Equals(value))
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.PercentualBindOffWidth = value;
              this.StartBusinessCalculation(CurveParameterRefProperties.PercentualBindOffWidth);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets base points of predefined steps in Grading size, used for interpolation for all grading sizes
    /// </summary>
    public Position<int>[] PredefinedStepsBasePoints
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.PredefinedStepsBasePoints;
      }

      set
      {
        // Arrays are compared by reference. Editing elements of the current array in place is not
        // detected; only assigning a new array starts the transaction and the recalculation.
        if (this.PredefinedStepsBasePoints != value)
        {
          // TransactionManagerHelper use necessary for TELROZO model
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.PredefinedStepsBasePoints =
                value;
              this.StartBusinessCalculation(CurveParameterRefProperties.PredefinedStepsBasePoints);
            });
        }
      }
    }

    public ActionCommand ProposalsPresetSteppingCommand { get; set; }

    /// <summary>
    /// Gets or sets the rib type of shape ( all steps or alternately one ).
    /// </summary>
    /// <value>
    /// The rib type.
    /// </value>
    public RibType RibType
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.RibType;
      }

      set
      {
        if (this.RibType != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.RibType = value;
              this.StartBusinessCalculation(CurveParameterRefProperties.RibType);
            });
        }
      }
    }

    /// <summary>
    /// Gets the rib type items.
    /// </summary>
    /// <value>
    /// The rib type items.
    /// </value>

    public IEnumerable<IRibTypeItemViewModel> RibTypeItems
    {
      get
      {
        // A new rib type view model is taken from the factory on every read. StandardBehavior is
        // never offered in this list.
        return ViewModel.Factory.GetRibTypeViewModel().Items.Where(
          itm => itm.Value != RibType.StandardBehavior);
      }
    }

    public ObservableCollection<ShapeNarrowingLookItemWrapperViewModel> ShapeNarrowingLookItems { get; } =
      new ObservableCollection<ShapeNarrowingLookItemWrapperViewModel>();

    /// <summary>
    /// Gets or sets the shape curve type for main line.
    /// </summary>
    /// <value>
    /// The shape curve type for main line.
    /// </value>
    public ShapeCurveType ShapeCurveTypeForMainLine
    {
      get
      {
        return this.TableItemShapeLineViewModel.ShapeCurveTypeForMainLine;
      }

      set
      {
        if (this.ShapeCurveTypeForMainLine != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.ShapeCurveTypeForMainLine = value;
              this.StartBusinessCalculation(TableItemShapeLineViewModelProperties.ShapeCurveTypeForMainLine);
            });
        }
      }
    }

    /// <summary>
    /// Gets the shape curve type view model items.
    /// </summary>
    /// <value>
    /// The shape curve type view model items.
    /// </value>
    public IEnumerable<IShapeCurveTypeItemViewModel> ShapeCurveTypeItems
    {
      get
      {
        // Enumerated lazily on every read. Every listed curve type passes through and only
        // Undefined is left out.
        foreach (IShapeCurveTypeItemViewModel itm in this.ShapeCurveTypeViewModel.Items)
        {
          switch (itm.Value)
          {
            case ShapeCurveType.Standard:
              yield return itm;

              break;

            case ShapeCurveType.Magic:
              yield return itm;

              break;

            case ShapeCurveType.Classic:
              yield return itm;

              break;

            case ShapeCurveType.Alternative:
              yield return itm;

              break;

            case ShapeCurveType.FairIsle:
              yield return itm;

              break;

            case ShapeCurveType.Sphere:
              yield return itm;

              break;

            case ShapeCurveType.Ellipse:
              yield return itm;

              break;

            case ShapeCurveType.TighteningCurve:
              yield return itm;

              break;

            case ShapeCurveType.UserDefined:
              yield return itm;

              break;

            case ShapeCurveType.Undefined:
              break;
          }
        }
      }
    }

    /// <summary>
    /// Gets the shape curve type view model.
    /// </summary>
    /// <value>
    /// The shape curve type view model.
    /// </value>
    public IShapeCurveTypeViewModel ShapeCurveTypeViewModel { get; }

    /// <summary>
    /// Gets or sets the shape narrowing look.
    /// </summary>
    /// <value>
    /// The shape narrowing look.
    /// </value>
    public ShapeNarrowingLook? ShapeNarrowingLook
    {
      get
      {
        return this.TableItemShapeLineViewModel.NarrowingViewModel.ShapeNarrowingLook;
      }

      set
      {
        if (this.ShapeNarrowingLook != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.NarrowingViewModel.ShapeNarrowingLook = value;
              this.StartBusinessCalculation(NarrowingRefProperties.ShapeNarrowingLook);
            });
        }
      }
    }

    /// <summary>
    /// Gets the shape narrowing look view model.
    /// </summary>
    /// <value>
    /// The shape narrowing look view model.
    /// </value>
    public IShapeNarrowingLookViewModel ShapeNarrowingLookViewModel { get; }

    /// <summary>
    /// Gets or sets the stepping height.
    /// </summary>
    /// <value>
    /// The stepping height.
    /// </value>
    public SteppingHeight SteppingHeightOption
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.SteppingHeightOption;
      }

      set
      {
        if (this.SteppingHeightOption != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.SteppingHeightOption = value;
              this.StartBusinessCalculation(CurveParameterRefProperties.SteppingHeightOption);
            });
        }
      }
    }

    /// <summary>
    /// Gets the stepping height view model.
    /// </summary>
    /// <value>
    /// The stepping height view model.
    /// </value>
    public ISteppingHeightViewModel SteppingHeightViewModel { get; }

    /// <summary>
    /// Gets or sets the maximum stepwidth when narrowing the pattern.
    /// </summary>
    /// <value>
    /// The step width narrowing max.
    /// </value>
    public int StepWidthNarrowingMax
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthNarrowingMax;
      }

      set
      {
        if (this.StepWidthNarrowingMax != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthNarrowingMax = value;
              this.StartBusinessCalculation(CurveParameterRefProperties.StepWidthNarrowingMax);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets the upper limit for increasing stepwidths when narrowing the pattern.
    /// </summary>
    /// <value>
    /// The step width narrowing upper limit.
    /// </value>
    public int StepWidthNarrowingUpperLimit
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthNarrowingUpperLimit;
      }

      set
      {
        if (this.StepWidthNarrowingUpperLimit != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthNarrowingUpperLimit =
                value;
              this.StartBusinessCalculation(CurveParameterRefProperties.StepWidthNarrowingUpperLimit);
            });
        }
      }
    }

    /// <summary>
    /// Gets or sets the stepwidth when either widening or narrowing the pattern or where clock wise widens and narrow sides to the counterclockside.
    /// </summary>
    /// <value>
    /// The widen or narrow step width.
    /// </value>
    public int StepWidthNarrowOrWiden
    {
      get
      {
        // The sign of the horizontal line size picks which stored width this property stands for.
        // A positive size maps to StepWidthWidening, while zero or a negative size maps to
        // StepWidthNarrowing.
        if (this.TableItemShapeLineViewModel.LineSizeXInStitches > 0)
        {
          return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthWidening;
        }

        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthNarrowing;
      }

      set
      {
        // The comparison goes through the getter, so it checks against whichever width the current
        // line size selects, not against both widths.
        if (this.StepWidthNarrowOrWiden != value)
        {
          // The same sign test as the getter decides which underlying width is written. Getter and
          // setter must always pick the same branch, or a value written to one field would be read
          // back from the other.
          if (this.TableItemShapeLineViewModel.LineSizeXInStitches > 0)
          {
            TransactionManagerHelper.UseTransaction(
              TransactionId.ContainerStart,
              () =>
                {
                  this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthWidening = value;
                  this.StartBusinessCalculation(CurveParameterRefProperties.StepWidthWidening);
                });
          }
          else
          {
            TransactionManagerHelper.UseTransaction(
              TransactionId.ContainerStart,
              () =>
                {
                  this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthNarrowing = value;
                  this.StartBusinessCalculation(CurveParameterRefProperties.StepWidthNarrowing);
                });
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the stepwidth when narrowing the pattern.
    /// </summary>
    /// <value>
    /// The step width narrowing.
    /// </value>
    public int StepWidthNarrowing
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthNarrowing;
      }

      set
      {
        if (this.StepWidthNarrowing != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
              {
                this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthNarrowing = value;
                this.StartBusinessCalculation(CurveParameterRefProperties.StepWidthNarrowing);
              });
        }
      }
    }

    /// <summary>
    /// Gets or sets the stepwidth when widening the pattern.
    /// </summary>
    /// <value>
    /// The step width widening.
    /// </value>
    public int StepWidthWidening
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthWidening;
      }

      set
      {
        if (this.StepWidthWidening != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
              {
                this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthWidening = value;
                this.StartBusinessCalculation(CurveParameterRefProperties.StepWidthWidening);
              });
        }
      }
    }

    /// <summary>
    /// Gets or sets the maximum stepwidth when widening the pattern.
    /// </summary>
    /// <value>
    /// The step width widening max.
    /// </value>
    public int StepWidthWideningMax
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthWideningMax;
      }

      set
      {
        if (this.StepWidthWideningMax != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
              {
                this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthWideningMax = value;
                this.StartBusinessCalculation(CurveParameterRefProperties.StepWidthWideningMax);
              });
        }
      }
    }

    /// <summary>
    /// Gets or sets the upper limit for increasing stepwidths when widening the pattern.
    /// </summary>
    /// <value>
    /// The step width widening upper limit.
    /// </value>
    public int StepWidthWideningUpperLimit
    {
      get
      {
        return this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthWideningUpperLimit;
      }

      set
      {
        if (this.StepWidthWideningUpperLimit != value)
        {
          TransactionManagerHelper.UseTransaction(
            TransactionId.ContainerStart,
            () =>
            {
              this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.StepWidthWideningUpperLimit =
                value;
              this.StartBusinessCalculation(CurveParameterRefProperties.StepWidthWideningUpperLimit);
            });
        }
      }
    }

    /// <summary>
    /// Gets the table item shape line view model.
    /// </summary>
    /// <value>
    /// The table item shape line view model.
    /// </value>
    [NotNull]
    public ITableItemShapeLineViewModel TableItemShapeLineViewModel
    {
      get
      {
        return this.tableItemShapeLineViewModel;
      }

      set
      {
        // Setting the same instance again does nothing, including no event rewiring and no
        // notifications.
        if (!ReferenceEquals(this.TableItemShapeLineViewModel, value))
        {
          // The old line's events are detached before the field is replaced. Otherwise the old
          // line and its child view models would keep calling into this instance. On first
          // assignment from the constructor the field is still null, so this step is skipped.
          if (this.tableItemShapeLineViewModel != null)
          {
            this.tableItemShapeLineViewModel.ItemChanged -= this.OnTableItemShapeLineChanged;

            this.tableItemShapeLineViewModel.CurveParameterForMainLineViewModel.ItemChanged -=
              this.OnCurveParameterChanged;

            this.tableItemShapeLineViewModel.NarrowingViewModel.ItemChanged -= this.OnNarrowingViewModelChanged;
            this.tableItemShapeLineViewModel.ShapeElementViewModel.ItemChanged -= this.OnTableItemShapeElementChanged;
          }

          this.tableItemShapeLineViewModel = value;

          // Handlers go onto the line itself and onto its curve parameter, narrowing and shape
          // element view models. All four are detached again above when the line is replaced.
          if (this.tableItemShapeLineViewModel != null)
          {
            this.tableItemShapeLineViewModel.ItemChanged += this.OnTableItemShapeLineChanged;

            this.tableItemShapeLineViewModel.CurveParameterForMainLineViewModel.ItemChanged +=
              this.OnCurveParameterChanged;

            this.tableItemShapeLineViewModel.NarrowingViewModel.ItemChanged += this.OnNarrowingViewModelChanged;
            this.tableItemShapeLineViewModel.ShapeElementViewModel.ItemChanged += this.OnTableItemShapeElementChanged;
          }

          // Visibility and narrowing items depend on the line, so they are rebuilt before the
          // property notifications go out. That way bindings that react to a notification already
          // see the new layout.
          this.UpdateVisibleParts();
          this.UpdateShapeNarrowingLookItems();

          // Every pass-through property reads from the current line, so all of them are announced
          // after a swap. A new pass-through property needs its own entry here, or the view keeps
          // showing the old line's value.
          this.OnPropertyChanged(() => this.HeightCalculationKind);
          this.OnPropertyChanged(() => this.HeightFactor);
          this.OnPropertyChanged(() => this.HeightOffset);
          this.OnPropertyChanged(() => this.CountStepMarksFairIsle);
          this.OnPropertyChanged(() => this.CountStepsFairIsle);
          this.OnPropertyChanged(() => this.IsBindOffAndNarrowingInOneRow);
          this.OnPropertyChanged(() => this.IsCurveBindOffAllowed);
          this.OnPropertyChanged(() => this.MinStepHeightAtEnd);
          this.OnPropertyChanged(() => this.MinStepHeightWidening);
          this.OnPropertyChanged(() => this.MinStepHeightNarrowing);
          this.OnPropertyChanged(() => this.PercentualBindOffWidth);
          this.OnPropertyChanged(() => this.BindOffWidthInStitches);
          this.OnPropertyChanged(() => this.IsFixedBindOffWidthInStitches);
          this.OnPropertyChanged(() => this.PredefinedStepsBasePoints);
          this.OnPropertyChanged(() => this.RibType);
          this.OnPropertyChanged(() => this.StepWidthNarrowing);
          this.OnPropertyChanged(() => this.StepWidthNarrowOrWiden);
          this.OnPropertyChanged(() => this.StepWidthNarrowingMax);
          this.OnPropertyChanged(() => this.StepWidthNarrowingUpperLimit);
          this.OnPropertyChanged(() => this.StepWidthWidening);
          this.OnPropertyChanged(() => this.StepWidthWideningMax);
          this.OnPropertyChanged(() => this.StepWidthWideningUpperLimit);
          this.OnPropertyChanged(() => this.SteppingHeightOption);
          this.OnPropertyChanged(() => this.CountTypeFairIsle);
          this.OnPropertyChanged(() => this.ShapeNarrowingLook);
          this.OnPropertyChanged(() => this.ShapeCurveTypeForMainLine);
          this.OnPropertyChanged(() => this.IsStepWideningEnabled);
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Gets or sets the tool tip allow bind off at begin.
    /// </summary>
    /// <value>
    /// The tool tip allow bind off at begin.
    /// </value>
    public string ToolTipAllowBindOffAtBegin
    {
      get
      {
        return this.toolTipAllowBindOffAtBegin;
      }

      set
      {
        if (this.ToolTipAllowBindOffAtBegin != value)
        {
          this.toolTipAllowBindOffAtBegin = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Called when table item shape element changed [shape line curve change].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs{ShapeElementProperties}"/> instance containing the event data.</param>
    private void OnTableItemShapeElementChanged(object sender, EventArgs<ShapeElementProperties> e)
    {
      switch (e.Argument)
      {
        // Only the turning flags feed IsStepWideningEnabled. Other shape element changes are
        // ignored here.
        case ShapeElementProperties.IsClockwiseTurningForLeftLines:
        case ShapeElementProperties.IsClockwiseTurningForRightLines:
          this.OnPropertyChanged(() => this.IsStepWideningEnabled);
          break;
      }
    }

    public override void OnLanguageChanged()
    {
      base.OnLanguageChanged();

      // Visible parts are rebuilt so labels and tooltips are fetched again in the new language
      // before all properties are announced.
      this.UpdateVisibleParts();
      this.OnAllPropertiesChanged();
    }

    private bool IsClockWiseTurning
    {
      get
      {
        // Left and top lines follow the left-lines turning flag, and right and bottom lines follow
        // the right-lines flag. Any other location counts as not clockwise.
        switch (this.TableItemShapeLineViewModel.LineLocationForMainLine)
        {
          case LineLocation.LeftHalf:
          case LineLocation.KnittingPlaneTop:
            return this.TableItemShapeLineViewModel.ShapeElementViewModel.ShapeElement.IsClockwiseTurningForLeftLines;
          case LineLocation.RightHalf:
          case LineLocation.KnittingPlaneBottom:
            return this.TableItemShapeLineViewModel.ShapeElementViewModel.ShapeElement.IsClockwiseTurningForRightLines;
          default:
            return false;
        }
      }
    }

    private bool IsLineSizeHigherThan0
    {
      get
      {
        // This uses the size in centimetres, whereas StepWidthNarrowOrWiden uses the size in
        // stitches.
        return this.TableItemShapeLineViewModel.LineSizeXInCm > 0;
      }
    }

    private void OnCurveParameterChanged(
      object sender, 
      EventArgs<CurveParameterRefProperties> e)
    {
      // Visibility is refreshed for every curve parameter change, including ones not handled in
      // the switch below.
      this.UpdateVisibleParts();

      switch (e.Argument)
      {
        case CurveParameterRefProperties.HeightCalculationKind:
          {
            this.OnPropertyChanged(() => this.HeightCalculationKind);

            break;
          }

        case CurveParameterRefProperties.HeightFactor:
          {
            this.OnPropertyChanged(() => this.HeightFactor);

            break;
          }

        case CurveParameterRefProperties.HeightOffset:
          {
            this.OnPropertyChanged(() => this.HeightOffset);

            break;
          }

        case CurveParameterRefProperties.CountStepMarksFairIsle:
          {
            this.OnPropertyChanged(() => this.CountStepMarksFairIsle);

            break;
          }

        case CurveParameterRefProperties.CountStepsFairIsle:
          {
            this.OnPropertyChanged(() => this.CountStepsFairIsle);

            break;
          }

        case CurveParameterRefProperties.IsBindOffAndNarrowingInOneRow:
          {
            this.OnPropertyChanged(() => this.IsBindOffAndNarrowingInOneRow);

            break;
          }

        case CurveParameterRefProperties.IsCurveBindOffAllowed:
          {
            this.OnPropertyChanged(() => this.IsCurveBindOffAllowed);

            break;
          }

        case CurveParameterRefProperties.MinStepHeightAtEnd:
          {
            this.OnPropertyChanged(() => this.MinStepHeightAtEnd);

            break;
          }

        case CurveParameterRefProperties.MinStepHeightNarrowing:
          {
            this.OnPropertyChanged(() => this.MinStepHeightNarrowing);

            break;
          }

        case CurveParameterRefProperties.MinStepHeightWidening:
          {
            this.OnPropertyChanged(() => this.MinStepHeightWidening);

            break;
          }

        case CurveParameterRefProperties.PercentualBindOffWidth:
          {
            this.OnPropertyChanged(() => this.PercentualBindOffWidth);

            break;
          }

        case CurveParameterRefProperties.BindOffWidthInStitches:
          {
            this.OnPropertyChanged(() => this.BindOffWidthInStitches);

            break;
          }


        case CurveParameterRefProperties.IsFixedBindOffWidthInStitches:
          {
            this.OnPropertyChanged(() => this.IsFixedBindOffWidthInStitches);

            break;
          }

        case CurveParameterRefProperties.PredefinedStepsBasePoints:
          {
            this.OnPropertyChanged(() => this.PredefinedStepsBasePoints);

            break;
          }

        case CurveParameterRefProperties.RibType:
          {
            this.OnPropertyChanged(() => this.RibType);

            break;
          }

        // Both narrowing and the combined width are announced, because the combined property may
        // be showing the narrowing value.
        case CurveParameterRefProperties.StepWidthNarrowing:
          {
            this.OnPropertyChanged(() => this.StepWidthNarrowing);
            this.OnPropertyChanged(() => this.StepWidthNarrowOrWiden);
            break;
          }

        case CurveParameterRefProperties.StepWidthNarrowingMax:
          {
            this.OnPropertyChanged(() => this.StepWidthNarrowingMax);

            break;
          }

        case CurveParameterRefProperties.StepWidthNarrowingUpperLimit:
          {
            this.OnPropertyChanged(() => this.StepWidthNarrowingUpperLimit);

            break;
          }

        // The combined width is announced with widening for the same reason.
        case CurveParameterRefProperties.StepWidthWidening:
          {
            this.OnPropertyChanged(() => this.StepWidthWidening);
            this.OnPropertyChanged(() => this.StepWidthNarrowOrWiden);
            break;
          }

        case CurveParameterRefProperties.StepWidthWideningMax:
          {
            this.OnPropertyChanged(() => this.StepWidthWideningMax);

            break;
          }

        case CurveParameterRefProperties.StepWidthWideningUpperLimit:
          {
            this.OnPropertyChanged(() => this.StepWidthWideningUpperLimit);

            break;
          }

        case CurveParameterRefProperties.SteppingHeightOption:
          {
            this.OnPropertyChanged(() => this.SteppingHeightOption);

            break;
          }

        case CurveParameterRefProperties.CountTypeFairIsle:
          {
            this.OnPropertyChanged(() => this.CountTypeFairIsle);

            break;
          }
      }
    }

    private void OnNarrowingViewModelChanged(object sender, EventArgs<NarrowingRefProperties> e)
    {
      switch (e.Argument)
      {
        // The narrowing items are refreshed before the look is announced, so the default entry
        // already shows the current default when the view reads the value.
        case NarrowingRefProperties.ShapeNarrowingLook:
        {
          this.UpdateShapeNarrowingLookItems();

          this.OnPropertyChanged(() => this.ShapeNarrowingLook);
          }

          break;
      }
    }

    private void OnProposalsPresetSteppingCommandExecute()
    {
      // Line sizes are read in stitches, and they alone feed the proposal calculation together
      // with the bind off width.
      int lineSizeXInStitches = this.TableItemShapeLineViewModel.LineSizeXInStitches;
      int lineSizeYInStitches = this.TableItemShapeLineViewModel.LineSizeYInStitches;
      // When bind off is not allowed, the proposals are calculated with a bind off width of 0,
      // whatever width is stored.
      int bindOffWidth = this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.IsCurveBindOffAllowed 
        ? this.TableItemShapeLineViewModel.CurveParameterForMainLineViewModel.BindOffWidthInStitches : 0;

      var proposalsBindOfWidth =
        DependencyInjectionFactory.GetInstance<ILineObject>().CalculateCurveProposals(
        lineSizeXInStitches, lineSizeYInStitches, bindOffWidth);

      var dlg = DependencyInjectionFactory.GetInstance<ICurveProposalsDialog>();

      var shapeDataViewModel = TableItemShapeLineViewModel.SingleShapeViewModel.ShapeDataViewModel;
      // The hand knitting flag is read only in TELROZO mode and is false otherwise.
      bool isHandKnittingMethod  = false;
      if (this.IsTelrozo)
      {
        isHandKnittingMethod = shapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod;
      }

      dlg.Init(proposalsBindOfWidth, this.TableItemShapeLineViewModel.LineLocationForMainLine, isHandKnittingMethod);
      // The dialog is modal over the main window, so the line cannot change while it is open.
      dlg.DoModal(Application.Current.MainWindow);

      // Only a normal exit applies the selection. Any other exit leaves the line untouched.
      if (dlg.ExitState == DialogExitState.OK)
      {
        // The selected curve's sublines and base points are written inside a single CurveProposals
        // transaction that closes when the using block ends.
        using (new TransactionUnit(TransactionId.CurveProposals, true))
        {
          DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.SetPredefinedStepSublinesAndBasePoints(
            this.tableItemShapeLineViewModel, dlg.SelectedCurve);

        }
      }
    }

    /// <summary>
    /// Called when table item shape line changed [table item shape line view model properties].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs{TableItemShapeLineViewModelProperties}"/> instance containing the event data.</param>
    private void OnTableItemShapeLineChanged(
      object sender,
      EventArgs<TableItemShapeLineViewModelProperties> e)
    {
      // Visibility is refreshed for any line change, because it depends on curve type and main
      // line type.
      this.UpdateVisibleParts();

      switch (e.Argument)
      {
        case TableItemShapeLineViewModelProperties.ShapeCurveTypeForMainLine:
          {
            this.OnPropertyChanged(() => this.ShapeCurveTypeForMainLine);

            break;
          }

        // Location and size change the turning side and the sign used in the step widening XOR, so
        // IsStepWideningEnabled is re-announced.
        case TableItemShapeLineViewModelProperties.LineLocationForMainLine:
        case TableItemShapeLineViewModelProperties.LineSizeXInCm:
          this.OnPropertyChanged(() => this.IsStepWideningEnabled);
          break;
      }
    }

    private void StartBusinessCalculation(
      TableItemShapeLineViewModelProperties shapeCurveTypeForMainLine)
    {
      // The property argument is not used to choose a path. In TELROZO mode only the line geometry is
      // updated; otherwise the full curve calculation runs.
      if (this.IsTelrozo)
      {
        DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.UpdateShapeLineGeometry(
          this.TableItemShapeLineViewModel, false);
      }
      else
      {
        this.StartShapeLinesBusinessCalculation();
      }
    }

    /// <summary>
    /// Same split as the other overloads; only the argument type differs so each setter can pass
    /// its own property enum.
    /// </summary>
    private void StartBusinessCalculation(NarrowingRefProperties curveParameterRefProperties)
    {
      if (this.IsTelrozo)
      {
        DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.UpdateShapeLineGeometry(
          this.TableItemShapeLineViewModel, false);
      }
      else
      {
        this.StartShapeLinesBusinessCalculation();
      }
    }

    /// <summary>
    /// Called by the curve parameter setters inside their transaction, after the new value has been
    /// written. The calculation therefore always sees the updated parameter.
    /// </summary>
    private void StartBusinessCalculation(
      CurveParameterRefProperties curveParameterRefProperties)
    {
      if (this.IsTelrozo)
      {
        DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.UpdateShapeLineGeometry(
          this.TableItemShapeLineViewModel, false);
      }
      else
      {
        this.StartShapeLinesBusinessCalculation();
      }
    }

    private void StartShapeLinesBusinessCalculation()
    {
      IShapeElement theShapeElement = this.TableItemShapeLineViewModel.ShapeElementViewModel.ShapeElement;
      ISingleShape theSingleShape = this.TableItemShapeLineViewModel.SingleShapeViewModel.SingleShape;

      ITableRefShapeLine tableRefShapeLine =
        theSingleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);

      // For mirrored elements the attributes are copied to the mirrored line before the parameters
      // are read and the curve is calculated. This keeps the mirrored line in step with this one
      // for the same recalculation.
      if (theShapeElement.MirrorType == ShapeMirrorType.LinesMirrored)
      {
        this.shapeLinesBusiness.CopyAttributesToMirroredLine(
          theShapeElement,
          tableRefShapeLine,
          this.TableItemShapeLineViewModel.Key);
      }

      // The parameters are read after the optional mirror copy, from the table entry keyed by this
      // line's key.
      IShapeLineParameter shapeLineParameter =
        this.shapeLinesBusiness.GetShapeLineParameter(
          theSingleShape,
          theShapeElement,
          tableRefShapeLine[this.TableItemShapeLineViewModel.Key]);

      // The curve type passed here is the current value from the line, so a just-changed type is
      // already in effect.
      this.shapeLinesBusiness.CalculateCurve(
        theSingleShape,
        theShapeElement,
        tableRefShapeLine,
        this.TableItemShapeLineViewModel.Key,
        this.ShapeCurveTypeForMainLine,
        shapeLineParameter);
    }

    private void UpdateShapeNarrowingLookItems()
    {
      var shapeNalViewModel = ViewModel.Factory.GetShapeNarrowingLookViewModel();

      // The wrapper list is built only once. Later calls leave the list unchanged and just refresh
      // what the default entry shows.
      if (!this.ShapeNarrowingLookItems.Any())
      {
        // add initial empty item
        ShapeNarrowingLookItemWrapperViewModel defaultItem =
          new ShapeNarrowingLookItemWrapperViewModel(shapeNalViewModel.Items.First())
          {
            IsDefaultValue = true,
            Value = null
          };

        this.ShapeNarrowingLookItems.Add(defaultItem);

        // repeat all other items
        foreach (var itm in shapeNalViewModel.Items)
        {
          // Every real look is added after the default entry with its own value, so the null entry
          // always stays at index zero.
          ShapeNarrowingLookItemWrapperViewModel wrapper = new ShapeNarrowingLookItemWrapperViewModel(itm);

          wrapper.Value = itm.Value;
          wrapper.IsDefaultValue = false;

          this.ShapeNarrowingLookItems.Add(wrapper);
        }
      }

      // First throws if no default entry exists. It always exists here because the list is never
      // cleared in this class.
      var theDefaultItem = this.ShapeNarrowingLookItems.First(itm => itm.IsDefaultValue);
      ShapeNarrowingLook shapeNarrowingDefaultValue =
        this.TableItemShapeLineViewModel.NarrowingViewModel.DefaultShapeNarrowingLook;

      // First throws when the factory offers no item for the line's default look. Every default
      // look value must therefore be present in the factory's items.
      var viewModel = shapeNalViewModel.Items.First(itm => itm.Value == shapeNarrowingDefaultValue);

      // The default entry now displays the line's current default look while its Value stays null.
      // Choosing it stores null as the narrowing look.
      theDefaultItem.ShapeNarrowingLookItemViewModel = viewModel;
    }

    /// <summary>
    /// Updates the visible parts.
    /// </summary>
    private void UpdateVisibleParts()
    {
      // Every flag is cleared first and then turned on by curve type and main line type. The
      // switches below only ever set flags to true, except IsVisibleHightCalculation.
      this.IsVisiblePartStandard = false;
      this.IsVisiblePartUserDefined = false;
      this.IsVisiblePartFairIsle = false;
      this.IsVisibleSeparatorInPartStandard = false;

      this.IsVisibleSteppingHeight = false;
      this.IsVisibleStepWidth = false;
      this.IsVisibleMinStepHeight = false;
      this.IsVisibleMinStepHeightAtEnd = false;
      this.IsVisibleBindOff = false;
      this.IsVisibleBindOffAndNarrowingInOneRow = false;
      this.IsVisibleRibWidth = false;
      // Labels and tooltip are fetched from Translation on every update. That is why
      // OnLanguageChanged calls this method.
      this.LabelAllowBindOffAtBegin =
        this.Translation["CurveParameterControl_CheckBox_AllowBindOffAtBegin"].ToString();
      this.ToolTipAllowBindOffAtBegin =
        this.Translation["CurveParameterControl_Tooltip_AllowBindOffAtBegin"].ToString();
      this.LabelBindOffWidthInStitches =
        this.Translation["CurveParameterControl_Label_BindOffWidthInStitches"].ToString();
      // The minimum bind off width is 2 stitches by default. It is lowered to 1 only for sleeve,
      // rib neck and knit pattern lines.
      this.BindOffWidthInStitchesMinimum = 2;

      // Bind off is shown for every curve and line type; the later assignments to true do not
      // change this.
      this.IsVisibleBindOff = true;

      switch (this.TableItemShapeLineViewModel.ShapeCurveTypeForMainLine)
      {
        case ShapeCurveType.FairIsle:
          this.IsVisiblePartFairIsle = true;
          // IsVisibleHightCalculation is not in the reset list above. Every branch of this switch
          // sets it, so it never keeps a value from an earlier line.
          this.IsVisibleHightCalculation = true;
          this.IsVisibleMinStepHeight = true;
          this.IsVisibleMinStepHeightAtEnd = true;
          this.IsVisibleSteppingHeight = true;
          break;

        // User defined curves show their own part and hide the height calculation.
        case ShapeCurveType.UserDefined:
          this.IsVisiblePartUserDefined = true;
          this.IsVisibleHightCalculation = false;

          break;

        case ShapeCurveType.TighteningCurve:
          this.IsVisiblePartStandard = true;
          this.IsVisibleHightCalculation = true;
          break;

        default:
          this.IsVisiblePartStandard = true;
          this.IsVisibleHightCalculation = true;
          break;
      }

      // This second switch adds option groups on top of the curve-type part chosen above. For main
      // line types not listed, only the first switch applies.
      switch (this.TableItemShapeLineViewModel.ShapeMainLineType)
      {
        case ShapeMainLineType.Front:
        case ShapeMainLineType.SingleSockSole:
        case ShapeMainLineType.SingleSockVamp:
          switch (this.TableItemShapeLineViewModel.ShapeCurveTypeForMainLine)
          {
            case ShapeCurveType.Standard:
            case ShapeCurveType.Magic:
            case ShapeCurveType.Classic:
            case ShapeCurveType.Alternative:
              {
                this.IsVisibleSteppingHeight = true;
                this.IsVisibleStepWidth = true;
                this.IsVisibleMinStepHeight = true;
                this.IsVisibleMinStepHeightAtEnd = true;
                this.IsVisibleBindOff = true;
                this.IsVisibleSeparatorInPartStandard = true;
                break;
              }

            // Sphere and ellipse curves get the same options as the standard group except the
            // general minimum step height.
            case ShapeCurveType.Sphere:
            case ShapeCurveType.Ellipse:
              {
                this.IsVisibleSteppingHeight = true;
                this.IsVisibleStepWidth = true;
                this.IsVisibleMinStepHeightAtEnd = true;
                this.IsVisibleBindOff = true;
                this.IsVisibleSeparatorInPartStandard = true;
                break;
              }

            // A tightening curve on these line types shows only bind off and the separator, with
            // no stepping options.
            case ShapeCurveType.TighteningCurve:
              {
                this.IsVisibleBindOff = true;
                this.IsVisibleSeparatorInPartStandard = true;
                break;
              }

          }

          break;

        case ShapeMainLineType.Sleeve:
        case ShapeMainLineType.RibNeck:
          // Sleeve and rib neck lines reword the bind off option as a start width counted in
          // stitches.
          this.LabelAllowBindOffAtBegin =
            this.Translation["CurveParameterControl_Label_BindOffStartWidth"].ToString();
          this.ToolTipAllowBindOffAtBegin =
            this.Translation["CurveParameterControl_Tooltip_BindOffStartWidth"].ToString();
          this.LabelBindOffWidthInStitches =
            this.Translation["CurveParameterControl_Label_Stitches"].ToString();

          this.IsVisibleSeparatorInPartStandard = true;
          this.BindOffWidthInStitchesMinimum = 1;

          switch (this.TableItemShapeLineViewModel.ShapeCurveTypeForMainLine)
          {
            case ShapeCurveType.Standard:
            case ShapeCurveType.Magic:
            case ShapeCurveType.Classic:
            case ShapeCurveType.Alternative:
              {
                this.IsVisibleSteppingHeight = true;
                this.IsVisibleStepWidth = true;
                this.IsVisibleMinStepHeight = true;
                this.IsVisibleMinStepHeightAtEnd = true;
                break;
              }

            case ShapeCurveType.Sphere:
            case ShapeCurveType.Ellipse:
              {
                this.IsVisibleSteppingHeight = true;
                this.IsVisibleStepWidth = true;
                this.IsVisibleMinStepHeightAtEnd = true;
                break;
              }

            case ShapeCurveType.TighteningCurve:
              {
                break;
              }
          }

          break;
        // Knit pattern lines use the sleeve wording but show all stepping options regardless of
        // curve type.
        case ShapeMainLineType.KnitPattern:
          this.LabelAllowBindOffAtBegin =
            this.Translation["CurveParameterControl_Label_BindOffStartWidth"].ToString();
          this.ToolTipAllowBindOffAtBegin =
            this.Translation["CurveParameterControl_Tooltip_BindOffStartWidth"].ToString();
          this.LabelBindOffWidthInStitches =
            this.Translation["CurveParameterControl_Label_Stitches"].ToString();

          this.IsVisibleSeparatorInPartStandard = true;
          this.BindOffWidthInStitchesMinimum = 1;
          this.IsVisibleSteppingHeight = true;
          this.IsVisibleStepWidth = true;
          this.IsVisibleMinStepHeight = true;
          this.IsVisibleMinStepHeightAtEnd = true;

          break;

        // Gravity free lines add only stepping height and the separator to whatever the curve type
        // enabled.
        case ShapeMainLineType.GravityFree:
          // default part user defined
          this.IsVisibleSteppingHeight = true;
          this.IsVisibleSeparatorInPartStandard = true;

          break;
      }
    }
  }
}
