/*
 * Builds the summary text for a shape and keeps its on-screen position tied to the EndPosition
 * stored on the base shape element. The position handling follows the start info: the constructor
 * loads the stored position, and UiPositionHasChanged writes a dragged position back. Refresh
 * works from the shape's base element and only runs when the shape is for the active size. The
 * text lists the fill element name, the maximum height, the maximum width including doubling
 * excess, the end width, the gauge, the yarn, and the total width and height lines from the
 * stepping info business service.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SteppingInfos
{
  using System;
  using System.Linq;
  using System.Text;

  using Business;
  using Data.PatternData.Shape;

  using Extensions;
  using Lanvemex.Extensions;

  using ViewModelFactory;

  /// <summary>
  /// The ViewModel class for the Summary stepping Info
  /// </summary>
  public sealed class SteppingInfoSummaryViewModel : SteppingInfoTextViewModelBase
  {
    /// <summary>
    /// The default position is (-30, 25) for a Tubesock shape and (-30, 70) for any other kind.
    /// FabricPieceViewModel must already be non-null here, because the base call reads it.
    /// </summary>
    public SteppingInfoSummaryViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
      : base(telrozoSingleShapeViewModel, (telrozoSingleShapeViewModel.SingleShapeViewModel.FabricPieceViewModel.ShapeKind == Data.PatternData.Tables.SingleShapeKind.Tubesock) ? new System.Windows.Point(-30, 25) : new System.Windows.Point(-30, 70))
    {
      // Loads the stored EndPosition into UiPosition so the item appears where it was last placed.
      TransformDataToUiPositionRequest();
    }

    /// <summary>
    /// This method will be call, when the user move the ui position
    /// </summary>
    public override void UiPositionHasChanged()
    {
      // The data position is stored first, so the debug output shows the new value.
      TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.EndPosition = ConvertUiPositionToDataPosition(UiPosition);
      UpdateDebugOutput();
    }

    /// <summary>
    /// Sets the current <see cref="UiPosition"/> from data. 
    /// </summary>
    public override void TransformDataToUiPositionRequest()
    {
      TransformDataToUiPosition(TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.EndPosition);
    }

    /// <summary>
    /// Updates the debug output.
    /// </summary>
    internal override void UpdateDebugOutput()
    {
      DataPosition4DebugOutput = TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.EndPosition.ToPoint();
    }

    /// <summary>
    /// This method will refresh the summary info
    /// </summary>
    public override void Refresh()
    {
      // For a shape that is not for the active size, Text keeps its previous value.
      if (!TelrozoSingleShapeViewModel.IsSingleShapeForActiveSize)
      {
        return;
      }

      // First throws if the collection holds no base element, so every shape is expected
      // to carry one.
      Text = GetSummaryInfo(TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeElementViewModelCollection.First(c => c.ShapeElementType.Equals(ShapeElementType.Base)));
    }

    /// <summary>
    /// Gets from a <see cref="IShapeElementViewModel"/>
    /// </summary>
    /// <param name="shapeElementViewModel"></param>
    /// <returns>string</returns>
    private string GetSummaryInfo(IShapeElementViewModel shapeElementViewModel)
    {
      // Returns an empty string when the element, its shape or its fabric piece is missing.
      if (shapeElementViewModel?.SingleShapeViewModel?.FabricPieceViewModel == null)
      {
        return string.Empty;
      }

      ITableItemFabricPieceViewModel tableItemFabricPieceViewModel = shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel;

      StringBuilder sb = new StringBuilder();

      var text = string.Empty;

      // The fill element's name, when there is one, becomes the first line.
      if (tableItemFabricPieceViewModel.FillKnittingElementViewModel != null)
      {
        text = tableItemFabricPieceViewModel.FillKnittingElementViewModel.Name;
      }

      if (!string.IsNullOrEmpty(text))
      {
        sb.AppendLine(text);
      }

      // The walk below keeps a running Y sum per half in SortIndex order and records the highest
      // value it reaches, so a negative line lowers the running sum but not the maximum. Main
      // lines that are starts for a main line are skipped. For example, left sizes 10, -4 and 6
      // run 10, 6, 12, giving 12; a right size of 8 gives 8; the height is 12.
      Int32 maxHeightBottom = 0;
      Int32 maxHeightTop = 0;

      Int32 mainBottomHeight = 0;
      Int32 mainTopHeight = 0;

      // Maximum height
      // LineSizeYInStitches
      foreach (var mainLine in shapeElementViewModel.TableItemShapeLineCollection.OrderBy(itm => itm.SortIndex))
      {
        if (mainLine.IsMainLine && !mainLine.IsStartForMainLine)
        {
          if (mainLine.LineLocationForMainLine == LineLocation.LeftHalf)
          {
            mainBottomHeight = mainBottomHeight + mainLine.LineSizeYInStitches;
            maxHeightBottom = Math.Max(maxHeightBottom, mainBottomHeight);
          }
          else
          {
            mainTopHeight = mainTopHeight + mainLine.LineSizeYInStitches;
            maxHeightTop = Math.Max(maxHeightTop, mainTopHeight);
          }
        }
      }

      Int32 numberHeightStitches = Math.Max(maxHeightBottom, maxHeightTop);

      bool isHandKnittingMethod = shapeElementViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod;

      string heightUnitName = isHandKnittingMethod ? Lanvemex.Translation.TranslationManager.Translation["SingleShapeViewModel_Touren"].ToString() : Lanvemex.Translation.TranslationManager.Translation["ShapeGradingProperties_RadioBttn_Stitch"].ToString();

      // For hand knitting the count is halved with integer division; 25 becomes 12.
      numberHeightStitches = isHandKnittingMethod ? numberHeightStitches / 2 : numberHeightStitches; // convert stitches to toru if isHandKnittingMethod is true
      sb.AppendLine(string.Format(Lanvemex.Translation.TranslationManager.Translation["SingleShapeViewModel_Stepping_Info_Height"].ToString(), numberHeightStitches, heightUnitName));

      int currentMaxDoublingLeft = shapeElementViewModel.SingleShapeViewModel.StartDataRefViewModel.DoublingExcessWidthLeft;
      int currentMaxDoublingRight = shapeElementViewModel.SingleShapeViewModel.StartDataRefViewModel.DoublingExcessWidthRight;

      // With UseDoubling, the excess widths are negated, so each half's width sum starts below
      // zero by that amount.
      if (shapeElementViewModel.SingleShapeViewModel.StartDataRefViewModel.UseDoubling)
      {
        currentMaxDoublingLeft = -currentMaxDoublingLeft;
        currentMaxDoublingRight = -currentMaxDoublingRight;
      }

      int currentMaxDoublingLeftTemp = currentMaxDoublingLeft;
      int currentMaxDoublingRightTemp = currentMaxDoublingRight;

      foreach (var mainLine in shapeElementViewModel.TableItemShapeLineCollection.OrderBy(itm => itm.SortIndex))
      {
        if (mainLine.IsMainLine)
        {
          if (mainLine.LineLocationForMainLine == LineLocation.LeftHalf)
          {
            currentMaxDoublingLeftTemp = currentMaxDoublingLeftTemp + mainLine.LineSizeXInStitches;
            currentMaxDoublingLeft = Math.Max(currentMaxDoublingLeft, currentMaxDoublingLeftTemp);
          }
          else
          {
            currentMaxDoublingRightTemp = currentMaxDoublingRightTemp + mainLine.LineSizeXInStitches;
            currentMaxDoublingRight = Math.Max(currentMaxDoublingRight, currentMaxDoublingRightTemp);
          }
        }
      }

      Int32 currentMaxStitches = currentMaxDoublingLeft + currentMaxDoublingRight;

      sb.AppendLine(string.Format(Lanvemex.Translation.TranslationManager.Translation["SingleShapeViewModel_Stepping_Info_Width"].ToString(),
                                  currentMaxStitches, Lanvemex.Translation.TranslationManager.Translation["ShapeGradingProperties_RadioBttn_Stitch"]));

      // The end width comes from the lowest line on each half; see GetEndWidthInStitches.
      int yarnEndWidthStitches = GetEndWidthInStitches(shapeElementViewModel);

      sb.AppendLine(string.Format(Lanvemex.Translation.TranslationManager.Translation["SingleShapeViewModel_Stepping_Info_EndWidth"].ToString(),
        yarnEndWidthStitches, Lanvemex.Translation.TranslationManager.Translation["ShapeGradingProperties_RadioBttn_Stitch"]));

      // The gauge line is written only for a nonzero GaugeId, as the label, ": E" and the Gauge
      // found for that id.
      if (tableItemFabricPieceViewModel.GaugeId != 0)
      {
        sb.Append(Lanvemex.Translation.TranslationManager.Translation["ShapeGradingDescription_Label_GaugeId"]);
        sb.Append(": E");
        sb.AppendLine(Data.PatternData.GaugeDefinition.Find(tableItemFabricPieceViewModel.GaugeId).Gauge);
      }

      // The summary always uses the fabric piece's YarnPatternKey. The start info prefers the
      // start ColorKey instead.
      var yarnPatternKey = shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel.YarnPatternKey;
      var str = DependencyInjectionFactory.GetInstance<IShaping>().SteppingInfoBusiness.GetYarnString(shapeElementViewModel, yarnPatternKey);

      if (str != string.Empty)
      {
        sb.AppendLine(str);
      }

      var calculationBusiness = DependencyInjectionFactory.GetInstance<IShaping>();

      var width = calculationBusiness.SteppingInfoBusiness.GetTotalWidth(shapeElementViewModel);
      if (width != string.Empty)
      {
        sb.AppendLine(width);
      }

      var height = calculationBusiness.SteppingInfoBusiness.GetTotalHeight(shapeElementViewModel);

      // The last part uses Append, so the text has no trailing line break.
      if (height != string.Empty)
      {
        sb.Append(height);
      }

      return sb.ToString();
    }

    /// <summary>
    /// Takes each half's main lines and stitch-density-transition sublines in SortIndex order. It
    /// finds the line with the greatest AbsolutePositionYInCm and sums X sizes up to that line; the
    /// two half sums are then added.
    /// </summary>
    private static int GetEndWidthInStitches(IShapeElementViewModel shapeElementViewModel)
    {
      if (shapeElementViewModel?.SingleShapeViewModel == null || shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel == null)
      {
        return 0;
      }

      var leftBottomMainLines = shapeElementViewModel.TableItemShapeLineCollection.Where(c =>
              c.LineLocationForMainLine.Equals(LineLocation.LeftHalf)
              && (c.IsMainLine || c.IsStitchDensityTransitionForSubLine)).OrderBy(c => c.SortIndex).ToList();

      var rightBottomMainLines = shapeElementViewModel.TableItemShapeLineCollection.Where(c =>
                c.LineLocationForMainLine.Equals(LineLocation.RightHalf)
                && (c.IsMainLine || c.IsStitchDensityTransitionForSubLine)).OrderBy(c => c.SortIndex).ToList();

      // The strict comparison keeps the earliest line in SortIndex order when several share the
      // greatest Y position.
      var leftMaxMainLine = leftBottomMainLines.FirstOrDefault();
      foreach (var tableItemShapeLineViewModel in leftBottomMainLines)
      {
        // always the lines furthest down start the columns
        if (leftMaxMainLine != null && tableItemShapeLineViewModel.AbsolutePositionYInCm > (leftMaxMainLine.AbsolutePositionYInCm))
        {
          leftMaxMainLine = tableItemShapeLineViewModel;
        }
      }

      var rightMaxMainLine = rightBottomMainLines.FirstOrDefault();
      foreach (var tableItemShapeLineViewModel in rightBottomMainLines)
      {
        if (rightMaxMainLine != null && tableItemShapeLineViewModel.AbsolutePositionYInCm > (rightMaxMainLine.AbsolutePositionYInCm))
        {
          rightMaxMainLine = tableItemShapeLineViewModel;
        }
      }

      var left = SumXStitches(leftBottomMainLines, leftMaxMainLine);

      return SumXStitches(rightBottomMainLines, rightMaxMainLine) + left;
    }

    /// <summary>
    /// Adds X sizes in list order up to and including maxLine. For example, sizes 10, 5 and 3 with
    /// maxLine second give 15. An empty list or a null maxLine gives 0.
    /// </summary>
    private static int SumXStitches(System.Collections.Generic.List<ITableItemShapeLineViewModel> lines, ITableItemShapeLineViewModel maxLine)
    {
      if (lines.Any() == false || maxLine == null)
      {
        return 0;
      }

      int width = 0;

      foreach (var line in lines)
      {
        // loop through until we hit the first newly created line (since this is the end of the first column)
        // this counts up all lines that created the left side of the shape
        width = width + line.LineSizeXInStitches;

        if (line.Equals(maxLine))
        {
          break;
        }
      }

      return width;
    }
  }
}
