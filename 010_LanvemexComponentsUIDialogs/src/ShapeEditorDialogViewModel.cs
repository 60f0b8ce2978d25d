/*
 * Holds the shape editor control for the shape viewing dialog and resolves it lazily from the
 * dependency injection factory. Data passes a shape into the control through Init and reads it
 * back from the control. Title is rebuilt from a translated prefix and the shape's name, and a
 * change is announced to bindings.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI.UserControls;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Обеспечивает связи вкладка вьюер и диалога
    /// </summary>
    [HelpTopic(HelpTopicId.Dialog_ShapeEditor)]
    public class ShapeEditorDialogViewModel : DialogViewModelBase
    {
        #region --- Поля ---
        private IShapeEditorControl shapeEditor;       
        private string title;
        #endregion
        #region --- Свойства ---
        /// <summary>
        /// Получает или задает данные по которым востроенны контролы просмотра
        /// </summary>
        public ISingleShape Data
        {
            get
            {
                // Reading ShapeEditorControl creates the control if needed, so reading Data alone
                // is enough to create it.
                return ((IShapeEditorControl)ShapeEditorControl)?.Data as ISingleShape;
            }
            set
            {
                // This property read resolves shapeEditor before Init uses it on the next line.
                if (this.ShapeEditorControl == null) return;
                shapeEditor.Init(value);
                // A null shape is still passed to Init, but Title keeps its previous text.
                if (value == null) return;
                // For a shape named Star, Title becomes the translated ShapeEditorTitle text
                // followed by " - Star".
                Title = Translation["ShapeEditorTitle"] + " - " + value.MetaData.Name;
            }
        }
        /// <summary>
        /// Получает вкладку вьюера
        /// </summary>
        public UserControl ShapeEditorControl
        {
            get
            {
                if (shapeEditor == null)
                {
                    shapeEditor = DependencyInjectionFactory.GetInstance<IShapeEditorControl>();
                }
                return shapeEditor as UserControl;
            }
        }
        /// <summary>
        /// Получает или задает Заголовок Окна
        /// </summary>
        public string Title
        {
            get { return title; }
            set
            {
                // An equal value raises no change notification.
                if(title != value)
                {
                    title = value;
                    OnAutoPropertyChanged("Title");
                }
            }
        }
        #endregion

        #region --- Методы ---
        //Закрытие диалога
        protected override bool OnOk()
        {
            return true;
        }
        #endregion
    }
}
