/*
 * Hosts a shape formula editor controller taken from dependency injection. Each Init overload
 * builds the view model from a formula, dimensioning or shape data view model, sets it as
 * DataContext and calls InitViewModel. Apply commits the expression. OK also commits, and only on
 * success clears the item's IsFormulaEditorOpen flag, sets isFinished and runs the base OkCommand.
 * Cancel, OK and Cleanup also clear that flag when a formula item exists. Escape and Enter are
 * mapped through the hotkey configuration to cancel and OK.
 */
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
   /// <summary>
   /// Interaction logic for ShapeFormulaEditorDialog.xaml
   /// </summary>
   public partial class ShapeFormulaEditorDialog : DialogBase, IShapeFormulaEditorDialog
   {

      public ShapeFormulaEditorDialog()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Gets the view model.
      /// </summary>
      public ShapeFormulaEditorDialogViewModel ViewModel
      {
         get { return (ShapeFormulaEditorDialogViewModel)DataContext; }
         set { DataContext = value; }
      }

      public void Init(ITableItemFormulaViewModel tableItemFormulaViewModel)
      {
         var vm = new ShapeFormulaEditorDialogViewModel(tableItemFormulaViewModel);
         DataContext = vm;
         this.InitViewModel();
      }

      public void Init(ITableItemDimensioningViewModel tableItemDimensioningViewModel)
      {
         var vm = new ShapeFormulaEditorDialogViewModel(tableItemDimensioningViewModel);
         DataContext = vm;
         this.InitViewModel();
      }

      public void Init(IShapeDataViewModel shapeDataViewModel)
      {
         var vm = new ShapeFormulaEditorDialogViewModel(shapeDataViewModel);
         DataContext = vm;
         this.InitViewModel();
      }

      /// <inheritdoc/>
      protected override void OnPreviewKeyDown(KeyEventArgs e)
      {
         base.OnPreviewKeyDown(e);

         // Keys already handled by the base class are not mapped again.
         if (e.Handled == true)
         {
            return;
         }

         HotkeyActions action = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);

         switch (action)
         {
            case HotkeyActions.Escape:
            {
               ViewModel.CancelCommand.Execute();
               e.Handled = true;
               break;
            }
            // Enter is marked handled even when OK cannot run yet, so the key never reaches other
            // handlers. Actions other than Escape and Enter leave the event unhandled.
            case HotkeyActions.Enter:
            {
               if (ViewModel.OnOkCommand.CanExecute())
               {
                  ViewModel.OnOkCommand.Execute();
               }
               e.Handled = true;
               break;
            }
         }
      }
   }

   public class ShapeFormulaEditorDialogViewModel : DialogViewModelBase
   {
      private readonly Lanvemex.Components.UI.UserControls.IShapeFormulaEditorController editor;
      private bool isFinished;
      /// <summary>
      /// Null when the view model is built from shape data, so every flag reset below is skipped in
      /// that case.
      /// </summary>
      private readonly ITableItemFormulaViewModel formulaItem;

      public ShapeFormulaEditorDialogViewModel(ITableItemFormulaViewModel tableItemFormulaViewModel)
      {
         this.formulaItem = tableItemFormulaViewModel;
         ApplyCommand = new ActionCommand(OnApplyCommandExecute, OnApplyCommandCanExecute, true);
         OnOkCommand = new ActionCommand(OnOkExecute, OnOkCanExecute, true);
         editor = DependencyInjectionFactory.GetInstance<IShapeFormulaEditorController>();
         editor.Init(tableItemFormulaViewModel);
      }

      public ShapeFormulaEditorDialogViewModel(ITableItemDimensioningViewModel tableItemDimensioningViewModel)
      {
         // The flag is tracked on the dimensioning item's FormulaViewModel, while the editor is
         // initialised with the whole dimensioning view model.
         this.formulaItem = tableItemDimensioningViewModel.FormulaViewModel;
         ApplyCommand = new ActionCommand(OnApplyCommandExecute, OnApplyCommandCanExecute, true);
         OnOkCommand = new ActionCommand(OnOkExecute, OnOkCanExecute, true);
         editor = DependencyInjectionFactory.GetInstance<IShapeFormulaEditorController>();
         editor.Init(tableItemDimensioningViewModel);
      }

      public override void Cleanup()
      {
         base.Cleanup();
         if (formulaItem != null)
         {
            formulaItem.IsFormulaEditorOpen = false;
         }
         this.editor.Cleanup();
      }

      public ShapeFormulaEditorDialogViewModel(IShapeDataViewModel shapeDataViewModel)
      {
         ApplyCommand = new ActionCommand(OnApplyCommandExecute, OnApplyCommandCanExecute, true);
         OnOkCommand = new ActionCommand(OnOkExecute, OnOkCanExecute, true);
         editor = DependencyInjectionFactory.GetInstance<IShapeFormulaEditorController>();
         editor.Init(shapeDataViewModel);
      }

      public ActionCommand ApplyCommand { get; private set; }

      public ActionCommand OnOkCommand { get; private set; }

      /// <summary>
      /// Gets the instance of the shape formula editor control
      /// </summary>
      /// <value>The instance of the shape formula editor control.</value>
      public IShapeFormulaEditorController ShapeFormulaEditorControl
      {
         get { return editor; }

      }

      protected override void OnCancel()
      {
         if (formulaItem != null)
         {
            formulaItem.IsFormulaEditorOpen = false;
         }
         base.OnCancel();
      }

      protected override bool OnOk()
      {
         if (formulaItem != null)
         {
            formulaItem.IsFormulaEditorOpen = false;
         }
         return true;
      }

      /// <summary>
      /// Needs isFinished, which only OnOkExecute sets after a successful commit. The base OK path
      /// therefore passes this check only after OnOkExecute has committed.
      /// </summary>
      protected override bool OnOkCommandCanExecute(object obj)
      {
         if (ShapeFormulaEditorControl != null && !ShapeFormulaEditorControl.CanCommitFormulaExpression && isFinished)
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// Apply and OK are enabled while the controller reports CanCommitFormulaExpression as false.
      /// </summary>
      bool OnApplyCommandCanExecute(object obj)
      {
         if (ShapeFormulaEditorControl != null && !ShapeFormulaEditorControl.CanCommitFormulaExpression)
         {
            return true;
         }
         return false;
      }

      void OnApplyCommandExecute()
      {
         ShapeFormulaEditorControl.CommitFormulaExpression();
      }

      bool OnOkCanExecute(object obj)
      {
         if (ShapeFormulaEditorControl != null && !ShapeFormulaEditorControl.CanCommitFormulaExpression)
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// If the commit returns false, nothing changes and the dialog stays open. isFinished is set
      /// before OkCommand.Execute so that OnOkCommandCanExecute returns true at that point.
      /// </summary>
      void OnOkExecute()
      {
         if (ShapeFormulaEditorControl.CommitFormulaExpression())
         {
            if (formulaItem != null)
            {
               formulaItem.IsFormulaEditorOpen = false;
            }
            isFinished = true;
            OkCommand.Execute();
         }
      }
   }
}
