using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// View model of the new shape element dialog (INewShapeElementDialog: "Dialog for adding an
  /// element to a single shape"): the shape list's command hands it the single shape, and OK adds a
  /// new element to it. The dialog shows only OK and Cancel, so the element is a regular shape
  /// element.
  /// </summary>
  public class NewShapeElementDialogViewModel : DialogViewModelBase
  {
    /// <summary>
    /// The single shape that receives the new element.
    /// </summary>
    public ISingleShape SingleShape { get; set; }

    protected override bool OnOk()
    {
      SingleShape.CreateAdditionalShapeElement(ShapeElementType.RegularShapeElement);
      return true;
    }

    protected override bool OnOkCommandCanExecute(object obj)
    {
      return SingleShape != null;
    }
  }
}
