/*
 * Builds the start description text for a shape and keeps the text's on-screen position tied to
 * the StartPosition stored on the base shape element. The constructor loads the stored position
 * into the UI, and UiPositionHasChanged writes a dragged position back to the data. Refresh
 * rebuilds Text from the shape's base element, but only when the shape belongs to the active size.
 * The text lists the start module name, an RS1 line unless the module is an M1 plus module, the
 * start height and width, and an optional yarn block.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SteppingInfos
{
  using System;
  using System.Linq;
  using System.Text;

  using Business;

  using Data;
  using Data.IO.KnittingElements;
  using Data.PatternData.Shape;

  using Extensions;
  using Lanvemex.Extensions;


  using Translation;

  using ViewModelFactory;

  /// <summary>
  /// The ViewModel class for the Start stepping Info
  /// </summary>
  public class SteppingInfoStartViewModel : SteppingInfoTextViewModelBase
  {
    /// <summary>
    /// Passes (-30, -1) as the default data position to the base class, then shows the stored start
    /// position.
    /// </summary>
    public SteppingInfoStartViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
      : base(telrozoSingleShapeViewModel, new System.Windows.Point(-30, -1))
    {
      // Reads StartPosition into UiPosition as soon as construction is done, so the item appears
      // where it was last placed.
      TransformDataToUiPositionRequest();
    }

    /// <summary>
    /// This method will be call, when the user move the ui position
    /// </summary>
    public override void UiPositionHasChanged()
    {
      // The data position is stored first, so UpdateDebugOutput reads the value that was just
      // written.
      TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.StartPosition = ConvertUiPositionToDataPosition(UiPosition);
      UpdateDebugOutput();
    }

    /// <summary>
    /// Sealed, so the call in the constructor always runs this version and never an override from a
    /// derived class whose constructor has not yet run.
    /// </summary>
    public sealed override void TransformDataToUiPositionRequest()
    {
      TransformDataToUiPosition(this.TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.StartPosition);
    }

    /// <summary>
    /// Updates the debug output from point.
    /// </summary>
    internal override void UpdateDebugOutput()
    {
      DataPosition4DebugOutput = TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.StartPosition.ToPoint();
    }

    /// <summary>
    /// This method will refresh the start info
    /// </summary>
    public override void Refresh()
    {
      // For a shape that is not for the active size, Text keeps its previous value.
      if (!TelrozoSingleShapeViewModel.IsSingleShapeForActiveSize)
      {
        return;
      }

      // First throws if the shape has no base element.
      Text = GetStartDescriptionInfo(TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeElementViewModelCollection.First(c => c.ShapeElementType.Equals(ShapeElementType.Base)));
    }

    /// <summary>
    /// Gets the start description
    /// </summary>
    /// <param name="shapeElementViewModel"></param>
    /// <returns>start description</returns>
    internal string GetStartDescriptionInfo(IShapeElementViewModel shapeElementViewModel)
    {
      // Returns an empty string when the element is null, or when it has no shape or no fabric
      // piece.
      if (shapeElementViewModel?.SingleShapeViewModel == null || shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel == null)
      {
        return string.Empty;
      }

      StringBuilder sb = new StringBuilder();

      // GetStartModuleInfo sets this flag, and the flag decides whether the RS1 line is written.
      var isM1PlusModule = false;
      var startModuleInfo = GetStartModuleInfo(shapeElementViewModel, out isM1PlusModule);
      if (!string.IsNullOrEmpty(startModuleInfo))
      {
        sb.AppendLine(startModuleInfo);
      }

      if (!isM1PlusModule)
      {
        sb.AppendLine($"RS1 = {shapeElementViewModel.SingleShapeViewModel.StartDataRefViewModel.Rs1}");
      }

      // Height is the taller of the two halves; see GetStartHeightInStitches.
      int numberHeightStitches = GetStartHeightInStitches(shapeElementViewModel);

      bool isHandKnittingMethod = shapeElementViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsHandKnittingMethod;

      string stitches = isHandKnittingMethod ? Lanvemex.Translation.TranslationManager.Translation["SingleShapeViewModel_Touren"].ToString() : Lanvemex.Translation.TranslationManager.Translation["ShapeGradingProperties_RadioBttn_Stitch"].ToString();

      // For hand knitting the count is halved with integer division, so 7 stitches show as 3 in
      // the unit from the SingleShapeViewModel_Touren key.
      numberHeightStitches = isHandKnittingMethod ? numberHeightStitches / 2 : numberHeightStitches; // convert stitches to toru if isHandKnittingMethod is true
      sb.AppendLine(string.Format(Lanvemex.Translation.TranslationManager.Translation["SingleShapeViewModel_Stepping_Info_Height"].ToString(), numberHeightStitches, stitches));

      // Width is the sum of the start main lines' X sizes over both halves.
      Int32 currentMaxStitches = GetStartWidthInStitches(shapeElementViewModel);

      // Append rather than AppendLine, so the width line ends the text when there is no yarn
      // string.
      sb.Append(string.Format(Lanvemex.Translation.TranslationManager.Translation["SingleShapeViewModel_Stepping_Info_Width"].ToString(),
                                  currentMaxStitches, Lanvemex.Translation.TranslationManager.Translation["ShapeGradingProperties_RadioBttn_Stitch"]));

      // Uses the start data's ColorKey unless its Key equals Key16.Empty.Key; in that case it
      // falls back to the fabric piece's YarnPatternKey.
      var colorKey = shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel.StartDataRef.ColorKey.Key != Key16.Empty.Key
         ? shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel.StartDataRef.ColorKey : shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel.YarnPatternKey;

      var str = DependencyInjectionFactory.GetInstance<IShaping>().SteppingInfoBusiness.GetYarnString(shapeElementViewModel, colorKey);

      // The "\n" plus the line break from AppendLine closes the width line and leaves one blank
      // line before the yarn text.
      if (str != string.Empty)
      {
        sb.AppendLine("\n");
        sb.AppendLine(str);
      }

      return sb.ToString();
    }

    /// <summary>
    /// Sums the positive Y sizes of the start-geometry main lines for each half separately and
    /// returns the larger sum. For example, left lines of 4 and 6 and a right line of 8 give
    /// max(10, 8) = 10. Lines with a zero or negative Y size are ignored.
    /// </summary>
    private Int32 GetStartHeightInStitches(IShapeElementViewModel shapeElementViewModel)
    {
      if (shapeElementViewModel?.SingleShapeViewModel == null || shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel == null)
      {
        return 0;
      }

      Int32 maxHeightBottom = shapeElementViewModel.TableItemShapeLineCollection
                    .Where(c => c.IsMainLine
                                && c.IsStartGeometry
                                && c.LineSizeYInStitches > 0
                                && c.LineLocationForMainLine.Equals(LineLocation.LeftHalf))
                    .Sum(c => c.LineSizeYInStitches);

      Int32 maxHeightTop = shapeElementViewModel.TableItemShapeLineCollection
        .Where(c => c.IsMainLine
                    && c.IsStartGeometry
                    && c.LineSizeYInStitches > 0
                    && c.LineLocationForMainLine.Equals(LineLocation.RightHalf))
        .Sum(c => c.LineSizeYInStitches);

      return Math.Max(maxHeightBottom, maxHeightTop);
    }

    /// <summary>
    /// Lines are not filtered by sign here, so a negative X size lowers the width. For example,
    /// left 12 and right 12 give 24.
    /// </summary>
    private Int32 GetStartWidthInStitches(IShapeElementViewModel shapeElementViewModel)
    {
      return shapeElementViewModel.TableItemShapeLineCollection.Where(c =>
                   c.IsMainLine && c.IsStartGeometry && c.LineLocationForMainLine.Equals(LineLocation.LeftHalf)).Sum(c =>
          c.LineSizeXInStitches) + shapeElementViewModel.TableItemShapeLineCollection.Where(c =>
          c.IsMainLine && c.IsStartGeometry && c.LineLocationForMainLine.Equals(LineLocation.RightHalf)).Sum(c =>
          c.LineSizeXInStitches);
    }

    /// <summary>
    /// Returns an empty string and leaves the flag false when there is no fabric piece or the start
    /// element id is Guid.Empty.
    /// </summary>
    private string GetStartModuleInfo(IShapeElementViewModel shapeElementViewModel, out Boolean isM1PlusModule)
    {
      isM1PlusModule = false;

      if (shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel != null)
      {
        Guid startModuleId = shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel.StartDataRef.StartElementKeyOrId.Id;
        if (shapeElementViewModel.SingleShapeViewModel.FabricPieceViewModel != null && startModuleId != Guid.Empty)
        {
          string startModuleText = TranslationManager.GetTextByKDB(startModuleId);
          // When the text begins with "KDB_", the name comes from the allocation table's element,
          // if one exists. The M1 plus flag can only become true on this path.
          if (startModuleText.StartsWith("KDB_"))
          {
            IFatElementBase fatElement = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>().GetFatElement(startModuleId);
            if (fatElement != null)
            {
              startModuleText = fatElement.Name;
              isM1PlusModule = fatElement.ElementType == DragAndDropFormat.M1PlusModule;
            }
          }

          return startModuleText;
        }

        return string.Empty;
      }

      return string.Empty;
    }
  }
}
