using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI.UserControls;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Выполняет просмотр формы сложной фигуры
    /// </summary>
    public partial class ShapeEditorDialog : DialogBase, IShapeEditorDialog
    {
        #region --- Конструкторы ---
        /// <summary>
        /// Инициализирует новый экземпляр ShapeEditorDialog класса
        /// </summary>
        public ShapeEditorDialog()
        {
            this.DataContext = new ShapeEditorDialogViewModel();
            InitializeComponent();

        }
        #endregion

        #region --- Свойства ---
        /// <summary>
        /// Получает или задает данные по которым востроенны контролы просмотра
        /// </summary>
        public ISingleShape Data
        {
            get
            {
                // The dialog keeps no shape of its own; Data is read from and written to the view
                // model.
                return ViewModel.Data;
            }
            set
            {
                ViewModel.Data = value;        
            }
        }
        /// <summary>
        /// Получает ViewModel для формы просмотра фигуры
        /// </summary>
        public ShapeEditorDialogViewModel ViewModel
        {
            // Data requires DataContext to be a ShapeEditorDialogViewModel; with any other
            // DataContext this returns null and Data throws.
            get { return this.DataContext as ShapeEditorDialogViewModel; }
        }
        #endregion
    }
}
