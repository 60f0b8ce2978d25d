using System;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Отображает представление для выполнения отражения выделенных элементов
    /// с возможностью трансформации
    /// </summary>
    public partial class MirroringDialog : DialogBase, IMirroringDialog
    {
        #region --- Конструкторы ---
        /// <summary>
        /// Инициализирует новый экземпляр MirroringDialog класса
        /// </summary>
        public MirroringDialog()
        {
            InitializeComponent();
            // Saved state is applied first so SizeToScreen and MoveIntoView can fit it to the
            // current screens, for example when a monitor is gone.
            LoadDialogSize();
            this.SizeToScreen();
            this.MoveIntoView();
        }
        #endregion

        #region --- Методы ---
        //Запоминает размер диалога при закрытии
        protected override void OnClosed(EventArgs e)
        {
            // OnClosed runs on every close, OK or cancel, so the last bounds are always stored.
            SaveDialogSize();
            base.OnClosed(e);
        }

        //Устанавливает размер диалога
        private void LoadDialogSize()
        {
            var ipd = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            this.WindowSettings = ipd.GetMirroringDialog();
        }
        //Запоминает размер диалога
        private void SaveDialogSize()
        {
            var ipd = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            ipd.SetMirroringDialog(this.WindowSettings);
        }
        #endregion
    }
}
