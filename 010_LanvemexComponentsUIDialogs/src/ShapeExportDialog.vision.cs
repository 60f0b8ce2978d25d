namespace Lanvemex.Components.UI.Dialogs
{
   #region Using

   using Lanvemex.Components.Data.PatternData.Shape;

   #endregion

   /// <summary> Class <see cref="ShapeExportDialog" />. </summary>
   public partial class ShapeExportDialog : IShapeExportDialog
   {
      #region Fields

      private Dialogs.Shape.ImportShape.ShapeExportDialogViewModel viewModel;

      #endregion

      #region Construction

      /// <summary> Initializes a new instance of the <see cref="ShapeExportDialog" /> class. Construktor. </summary>
      public ShapeExportDialog()
      {
         // Sized and moved into view once here and again in Init, after the data context is set.
         InitializeComponent();
         SizeToScreen();
         MoveIntoView();
      }

      #endregion

      #region Methods

      /// <summary> Cleanup resources. </summary>
      public override void Cleanup()
      {
         base.Cleanup();
         // The reference is dropped so the shape data can be released.
         this.viewModel = null;
      }

      /// <summary>
      /// Must be called before showing; the dialog has no view model until then.
      /// </summary>
      public void Init(IShapeData shapeData)
      {
         this.viewModel = new Dialogs.Shape.ImportShape.ShapeExportDialogViewModel(shapeData);
         DataContext = this.viewModel;

         InitViewModel();
         SizeToScreen();
         MoveIntoView();
      }

      #endregion
   }
}
